/*
 * Simulates a baseball game one plate appearance at a time. Steals, strikeouts, walks, hits and
 * outs are decided by rolling against thresholds from m_aiSimulData, not by physics. In
 * Simulation, Initialize resets state, then InBatterBox (substitutions and display) and
 * BatterSimulation alternate until BatterSimulation returns false. GameResult then passes the
 * pitchers and batter of record to both teams. All steps share m_BaseRunner, m_OutCount, m_Inning
 * and m_InningType, and m_InningType makes the away team bat in the top half. Runs and outs go
 * through AddPoint and AddOut, which also update the win, loss and hold records.
 */
using UnityEngine;
using System.Collections.Generic;

public class AISimulationManager
{
    /// <summary>
    /// One-based inning number. Every scoreboard and inning-score access uses m_Inning - 1 as its
    /// index, so inning 1 maps to slot 0.
    /// </summary>
    public int m_Inning = 1; 
    /// <summary>
    /// Optional display target. Every call into it is guarded by a null check, so with null (as the
    /// uint overload of Initialize sets it) the same simulation runs silently.
    /// </summary>
    public TextBroadCastSceneManager m_TextBroadCastSceneManager; 
    /// <summary>
    /// Two teams indexed by (int)TEAM_TYPE. m_InningType decides which one bats: away in the top
    /// half, home in the bottom.
    /// </summary>
    public AISimulationTeam[] m_Team; 
    public bool m_IsGameStart; 
    public bool m_IsGameOn; 
    public bool m_homeTeamLineUp; 
    public bool m_awayTeamLineUp; 
    /// <summary>
    /// Play mode. Init does not reset it, so the caller must set it before Initialize. eGPT_CHANCE
    /// sets m_PlayCount to 999 and enables IsScoringPosition; eGPT_ATTACK lets IsAttackModeAttack
    /// return true.
    /// </summary>
    public eGAME_PLAY_TYPE m_Type; 
    /// <summary>
    /// Gates the pitcher stamina notifications in CalcPitcherStrength and the debug drawing in
    /// OnDrawGizmos.
    /// </summary>
    public bool m_TextBroadCast; 
    /// <summary>
    /// When true, IsAttackModeAttack and IsScoringPosition both return false whatever the mode or
    /// runners.
    /// </summary>
    public bool m_ChancePlayCancel; 
    public int m_PlayCount; 
    public bool m_IsMyHomeGround; 
    public uint m_Ground; 
    public bool m_IsMyTeamMatch; 
    /// <summary>
    /// Outs in the current half-inning, 0 to 3. Outcome methods check for 3 right after AddOut so
    /// they stop moving runners once the half is over; BatterSimulation then switches sides and
    /// zeroes it.
    /// </summary>
    public  int m_OutCount; 
    /// <summary>
    /// Strike and ball counts exist only for display. BatterSimulation fills them from a random
    /// pitch count after each plate appearance, shows them, then resets both to 0.
    /// </summary>
    public int m_StrikeCount; 
    public int m_BallCount; 
    /// <summary>
    /// Top means the away team bats and the home team defends; bottom is the reverse. Almost every
    /// method branches on this to pick the batter, the pitcher and the team that scores.
    /// </summary>
    public INNING_TYPE m_InningType; 
    /// <summary>
    /// Last computed landing point of a batted ball; only OnDrawGizmos reads it.
    /// </summary>
    private Vector3 m_BallPos = Vector3.zero; 
    /// <summary>
    /// Base slots for first, second and third, indexed by the runner values of AIATK_PLAYER_ROLE.
    /// Each slot pairs the runner with m_OnBasePitcher, the pitcher who put him on base, so a later
    /// run is charged to that pitcher and not to whoever is pitching when he scores. Moving a
    /// runner means copying both fields and then calling Init on the old slot.
    /// </summary>
    public AISimulationRunner[] m_BaseRunner; 
    /// <summary>
    /// Pitchers and batter of record. They are updated as the lead changes during play and handed
    /// to each team's PlayerResult at the end; Init clears them in place.
    /// </summary>
    public SimulPlayerInfo m_winPitcher; 
    public SimulPlayerInfo m_losePitcher; 
    public List<SimulPlayerInfo> m_holdPitcher; 
    public SimulPlayerInfo m_winningHitBatter; 
    public AISimulationDataReader m_aiSimulData; 
    /// <summary>
    /// Inning in which a team buff was last set; ClearMyTeamBuffValue zeroes it together with the
    /// buff values.
    /// </summary>
    public int m_TeamBuffInning; 
    public BuffInfo[] m_TeamBuff; 
    /// <summary>
    /// False after a turn used up by steal attempts, true after a completed plate appearance.
    /// </summary>
    public bool m_turn; 
    /// <summary>
    /// Fence distance of the home team's ground, set by SetGroundLength. OnHit treats any batted
    /// distance beyond it as a home run.
    /// </summary>
    private float m_GroundLength; 
    /// <summary>
    /// Tallies that only the play logic updates, for example m_so in IsStrikeOut, m_bb in
    /// IsBaseOnBalls, m_dp on each double play and m_ab once per completed plate appearance. Init
    /// zeroes all of them.
    /// </summary>
    private int m_so = 0; 
    private int m_sb = 0; 
    private int m_sbx = 0; 
    private int m_if = 0; 
    private int m_of = 0; 
    private int m_gb = 0; 
    private int m_bb = 0; 
    private int m_h = 0; 
    private int m_r = 0; 
    private int m_ab = 0; 
    private int m_dp = 0; 
    private int m_as = 0; 
    /// <summary>
    /// Allocates every array and record object exactly once, so Init can clear them in place
    /// instead of reallocating: three base slots, two teams, and one BuffInfo per eBUFF_TYPE below
    /// eBT_MAX.
    /// </summary>
    public AISimulationManager()
    {
        m_BaseRunner = new AISimulationRunner[3];
        m_BaseRunner[0] = new AISimulationRunner();
        m_BaseRunner[1] = new AISimulationRunner();
        m_BaseRunner[2] = new AISimulationRunner();

        // m_holdPitcher collects every reliever who met a hold condition; GetSavePitcher later
        // searches it.
        m_holdPitcher = new List<SimulPlayerInfo>();
        m_winPitcher = new SimulPlayerInfo();
        m_losePitcher = new SimulPlayerInfo();
        m_winningHitBatter = new SimulPlayerInfo();

        m_Team = new AISimulationTeam[2];
        m_Team[0] = new AISimulationTeam();
        m_Team[1] = new AISimulationTeam();

        m_TeamBuff = new BuffInfo[(int)eBUFF_TYPE.eBT_MAX];
        for (int i = 0; i < (int)eBUFF_TYPE.eBT_MAX; i++)
        {
            m_TeamBuff[i] = new BuffInfo();
        }
    }

    void Start()
    {    
    }

    void Update()
    {
    }

	/// <summary>
	/// Reports a finished game to outside callers. It needs m_IsGameOn, the ninth inning or later,
	/// and exactly three outs. After a top half the home team must lead; after a bottom half the
	/// away team must lead. Example: the top of the ninth ends with home ahead 4-2, so true. A tie
	/// always gives false.
	/// </summary>
	public bool IsGameEndCheck()
	{
		if (m_IsGameOn == true)								
		{
			if (m_Inning >= 9)								
			{
				if (m_OutCount == 3)						
				{
					if (m_InningType == INNING_TYPE.eIT_TOP)
					{
                        if (m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score > m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
                            return true;                    
					}
					else
					{
                        if (m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score < m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
                            return true;                    
					}
				}
			}
		}

		return false;
	}

    /// <summary>
    /// Searches the teams in array order and returns the first player whose card matches cardID, or
    /// null when no team has it.
    /// </summary>
    AISimulationPlayer FindPlayerCardData(uint cardID)
    {
        AISimulationPlayer player = null;
        for (int i = 0; i < m_Team.Length; i++)
        {
            player = m_Team[i].GetPlayer(cardID);
            if (player != null)
                return player;
        }

        return null;
    }

    /// <summary>
    /// Resets all per-game state for a new game while keeping the objects the constructor
    /// allocated. m_Type, the display reference and m_GroundLength are left as they are.
    /// </summary>
    public void Init() 
    {
        // m_IsGameOn is turned back on by both Initialize overloads; IsGameEndCheck needs it.
        m_IsGameOn = false;
        m_IsGameStart = false;
        m_IsMyHomeGround = false;
        m_Ground = 0;
        m_PlayCount = 0;
        m_TextBroadCast = false;
        m_ChancePlayCancel = false;
        m_IsMyTeamMatch = false;

        // Empties all three bases, including the pitcher each runner was charged to.
        m_BaseRunner[0].Init();
        m_BaseRunner[1].Init();
        m_BaseRunner[2].Init();

        m_Inning = 1;
        m_OutCount = 0;
        m_StrikeCount = 0;
        m_BallCount = 0;         

        // A new game starts in the top of the first inning, with the away team batting.
        m_turn = false;
        m_InningType = INNING_TYPE.eIT_TOP;

        m_holdPitcher.Clear();
        m_winPitcher.Clear();
        m_losePitcher.Clear();
        m_winningHitBatter.Clear();

        for (int i = 0; i < (int)TEAM_TYPE.eTM_MAX; i++)
        {
            m_Team[i].Init();
        }

        // Also zeroes m_TeamBuffInning.
        ClearMyTeamBuffValue();

        m_so = 0;
        m_sb = 0;
        m_sbx = 0;
        m_if = 0;
        m_of = 0;
        m_gb = 0;
        m_bb = 0;
        m_h = 0;
        m_r = 0;
        m_ab = 0;
        m_dp = 0;
        m_as = 0;
    }

    /// <summary>
    /// Attaches a display to a game whose teams are already set up. It does not call Init, so
    /// scores, lineups and counts carry over. It pushes the current inning, half and scoreboard to
    /// the display, then refreshes the shared simulation data, the own-team flag and the ground
    /// length.
    /// </summary>
    public void Initialize(TextBroadCastSceneManager TextBroadCastSceneManager)
    {
        m_IsGameOn = true;
        m_Team[(int)TEAM_TYPE.eTM_HOME].m_teamType = TEAM_TYPE.eTM_HOME;
        m_Team[(int)TEAM_TYPE.eTM_AWAY].m_teamType = TEAM_TYPE.eTM_AWAY;
        m_TextBroadCastSceneManager = TextBroadCastSceneManager;

        if (m_TextBroadCastSceneManager != null)
        {
            // Same order as UpdateScoreBoard: focus the batting side, activate the current inning
            // column (zero-based), then fill the finished cells.
            m_TextBroadCastSceneManager.ActiveFocusHomeTeam(m_InningType);
            m_TextBroadCastSceneManager.ActiveNextInning(m_Inning - 1);
            SetScoreBoard();
        }

        m_aiSimulData = GlobalData.GetLevelManager().m_AISimulationData;

        uint myTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
        // True when either side is the player's own team; SaveOnGameData does nothing otherwise.
        m_IsMyTeamMatch = (m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID == myTeamUID || m_Team[(int)TEAM_TYPE.eTM_AWAY].m_UID == myTeamUID) ? true : false;

        // Needs the home team's UID, which this overload expects to be set already.
        SetGroundLength();
    }

    /// <summary>
    /// Fresh start without display. Init runs first, then the team UIDs are set, then each team's
    /// players are set from its rotation index. The display reference is dropped, so every UI call
    /// in the play logic is skipped.
    /// </summary>
    public void Initialize(uint homeTeam, uint awayTeam, int homeRot, int awayRot) 
    {
        Init();

        m_IsGameOn = true;
        m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID = homeTeam;
        m_Team[(int)TEAM_TYPE.eTM_AWAY].m_UID = awayTeam;
        m_Team[(int)TEAM_TYPE.eTM_HOME].m_teamType = TEAM_TYPE.eTM_HOME;
        m_Team[(int)TEAM_TYPE.eTM_AWAY].m_teamType = TEAM_TYPE.eTM_AWAY;
        m_Team[(int)TEAM_TYPE.eTM_HOME].TeamPlayerSetting(homeRot);
        m_Team[(int)TEAM_TYPE.eTM_AWAY].TeamPlayerSetting(awayRot);
        m_TextBroadCastSceneManager = null;

        m_aiSimulData = GlobalData.GetLevelManager().m_AISimulationData;

        uint myTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
        m_IsMyTeamMatch = (homeTeam == myTeamUID || awayTeam == myTeamUID) ? true : false;
        // Chance mode sets m_PlayCount to 999. m_Type survives Init, so it holds whatever the
        // caller set before this call.
        if (m_Type == eGAME_PLAY_TYPE.eGPT_CHANCE)
        {
            m_PlayCount = 999;
        }

        // Must follow the UID assignment above, because the ground is looked up through the home
        // team's table entry.
        SetGroundLength();
    }

    /// <summary>
    /// Overwrites any earlier value for the same buff type and stamps the current inning. The buff
    /// lasts until ClearMyTeamBuffValue, which BatterSimulation calls when a bottom half ends.
    /// </summary>
    public void SetMyTeamBuffValue(eBUFF_TYPE type, int addType, int value)
    {
        m_TeamBuffInning = m_Inning;
        m_TeamBuff[(int)type].m_value = value;
        m_TeamBuff[(int)type].m_type = addType;
    }

    public int GetMyTeamBuffValue(eBUFF_TYPE type)
    {
        return m_TeamBuff[(int)type].m_value;
    }

    public int GetMyTeamBuffAddType(eBUFF_TYPE type)
    {
        return m_TeamBuff[(int)type].m_type;
    }

    public void ClearMyTeamBuffValue()
    {
        m_TeamBuffInning = 0;

        for (int i = 0; i < (int)eBUFF_TYPE.eBT_MAX; i++)
        {
            m_TeamBuff[i].Init();
        }
    }

    /// <summary>
    /// The away team bats in the top half. So the player's team bats in the top only when not on
    /// its home ground (GlobalData.g_bMyHomeGround), and in the bottom only when it is.
    /// </summary>
    public bool IsMyTeamAttack()
    {
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            if ( GlobalData.g_bMyHomeGround == false)
            {
                return true;
            }
        }
        else
        {
            if (GlobalData.g_bMyHomeGround == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True only in eGPT_ATTACK mode, when chance play has not been cancelled, and while the
    /// player's team is batting.
    /// </summary>
    public bool IsAttackModeAttack()
    {
        if(m_ChancePlayCancel == true)
        {
			return false;
        }
        if (m_Type != eGAME_PLAY_TYPE.eGPT_ATTACK)
        {
			return false;
        }

        return IsMyTeamAttack();
    }

    /// <summary>
    /// Looks up the home team, then its home ground, and copies the ground length. On either lookup
    /// failure it logs and returns, leaving m_GroundLength at its previous value (0 on a new
    /// instance). OnHit then compares distances against that value.
    /// </summary>
    private void SetGroundLength()
    {
        BTeamTBL m_TeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam homeTeam = null;
        if (m_TeamTBL.FindFromTBL(m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID, out homeTeam) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID);
            return;
        }

		BCommonGroundTBL m_GroundBLTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
        BCommonGround ground = null;
        if (m_GroundBLTBL.FindFromTBL(homeTeam.m_HomeGround, out ground) == false)
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + homeTeam.m_HomeGround);
            return;
        }

        m_GroundLength = ground.m_Length;
    }

    /// <summary>
    /// Saves progress only for matches involving the player's team. League games write league data,
    /// other non-network games write normal data, and network battles write nothing. Each branch
    /// reads m_Type from the manager held in GlobalData storage, not from this instance, and skips
    /// the write for eGPT_AUTO.
    /// </summary>
    public void SaveOnGameData()
    {
        if (m_IsMyTeamMatch == false)
            return;

        if (GlobalData.g_bLeagueMode == true)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type != eGAME_PLAY_TYPE.eGPT_AUTO)
                GlobalData.GetLevelManager().m_GameDataStorage.WriteOnLeagueGameData();
        }
        else if (GlobalData.g_bNetworkBattleMode == false)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.m_Type != eGAME_PLAY_TYPE.eGPT_AUTO )
                GlobalData.GetLevelManager().m_GameDataStorage.WriteOnGameData();
        }
    }

    /// <summary>
    /// Runs before each plate appearance. The pitcher change comes first, so BatterChange reads the
    /// hand of the pitcher who will actually face the batter. The display is refreshed after both
    /// substitutions.
    /// </summary>
    public void InBatterBox()
    {
        PitcherChange();
        BatterChange();
        DisplayStateUI();
    }

    /// <summary>
    /// Redraws the whole scoreboard for the current inning. In the top half the current inning's
    /// home cell is skipped because the home team has not batted yet. Example: m_Inning 3 in the
    /// top half writes away cells 0 to 2 and home cells 0 and 1.
    /// </summary>
    public void SetScoreBoard()
    {
        if (m_TextBroadCastSceneManager == null)
            return;

        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            for (int i = 0; i < m_Inning; i++)
            {
				m_TextBroadCastSceneManager.SetAwayTeamInningScore(i, m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore[i]);
    
                if (m_Inning - 1 != i)
                {
                    m_TextBroadCastSceneManager.SetHomeTeamInningScore(i, m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore[i]);
                }
            }
        }
        else
        {
            for (int i = 0; i < m_Inning; i++)
            {
                m_TextBroadCastSceneManager.SetAwayTeamInningScore(i, m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore[i]);
                m_TextBroadCastSceneManager.SetHomeTeamInningScore(i, m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore[i]);
            }
        }

        m_TextBroadCastSceneManager.SetAwayTeamRun(m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score);
        m_TextBroadCastSceneManager.SetHomeTeamRun(m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score);
        m_TextBroadCastSceneManager.SetAwayTeamHit(m_Team[(int)TEAM_TYPE.eTM_AWAY].m_HCount);
        m_TextBroadCastSceneManager.SetHomeTeamHit(m_Team[(int)TEAM_TYPE.eTM_HOME].m_HCount);
        m_TextBroadCastSceneManager.SetAwayTeamBall(m_Team[(int)TEAM_TYPE.eTM_AWAY].m_BBCount);
        m_TextBroadCastSceneManager.SetHomeTeamBall(m_Team[(int)TEAM_TYPE.eTM_HOME].m_BBCount);
    }

    /// <summary>
    /// Shows the current batter with a one-based lineup number, the defending pitcher, the three
    /// bases as runner card IDs, and the counts.
    /// </summary>
    public void DisplayStateUI()
    {
        if (m_TextBroadCastSceneManager == null)
            return;

        AISimulationPlayer batter = null;
        AISimulationPlayer pitcher = null;

        int lineup = 0;

        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            lineup = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_CurrBatterLineUp;
            batter = m_Team[(int)TEAM_TYPE.eTM_AWAY].GetCurrBatter();
            pitcher = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher;

            // The team's lineup index is zero-based; the display shows it one-based.
            m_TextBroadCastSceneManager.SetAwayBatterInfo(lineup + 1, batter.GetPlayerCardInfo());
            m_TextBroadCastSceneManager.SetHomePitcherInfo(pitcher.GetPlayerCardInfo());
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            lineup = m_Team[(int)TEAM_TYPE.eTM_HOME].m_CurrBatterLineUp;
            batter = m_Team[(int)TEAM_TYPE.eTM_HOME].GetCurrBatter();
            pitcher = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher;

            m_TextBroadCastSceneManager.SetHomeBatterInfo(lineup + 1, batter.GetPlayerCardInfo());
            m_TextBroadCastSceneManager.SetAwayPitcherInfo(pitcher.GetPlayerCardInfo());
        }

        // An empty base is shown by passing card ID 0.
        if(m_BaseRunner[0].m_Runner != null)
            m_TextBroadCastSceneManager.Set1BaseRunner(m_BaseRunner[0].m_Runner.GetPlayerCardInfo().GetCardID());
        else
            m_TextBroadCastSceneManager.Set1BaseRunner(0);

        if(m_BaseRunner[1].m_Runner != null)
            m_TextBroadCastSceneManager.Set2BaseRunner(m_BaseRunner[1].m_Runner.GetPlayerCardInfo().GetCardID());
        else
            m_TextBroadCastSceneManager.Set2BaseRunner(0);

        if(m_BaseRunner[2].m_Runner != null)
            m_TextBroadCastSceneManager.Set3BaseRunner(m_BaseRunner[2].m_Runner.GetPlayerCardInfo().GetCardID());
        else
            m_TextBroadCastSceneManager.Set3BaseRunner(0);

        m_TextBroadCastSceneManager.SetStrikeCount(m_StrikeCount);
        m_TextBroadCastSceneManager.SetBallCount(m_BallCount);
        m_TextBroadCastSceneManager.SetOutCount(m_OutCount);
    }

    /// <summary>
    /// The fielding team: home in the top half, away in the bottom. It is null only if m_InningType
    /// is neither.
    /// </summary>
    public AISimulationTeam GetDefenseTeam()
    {
        if (m_InningType == INNING_TYPE.eIT_TOP)
            return m_Team[(int)TEAM_TYPE.eTM_HOME];
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
            return m_Team[(int)TEAM_TYPE.eTM_AWAY];

        return null;
    }

    /// <summary>
    /// Plays one turn and returns false only when the game has ended. A turn is either steal
    /// attempts alone or a full plate appearance: forced opponent hit, else strikeout, else walk,
    /// else batted ball. After a plate appearance it charges a random pitch count and advances the
    /// lineup. It then checks for game end, and finally for a third out, which switches the
    /// half-inning.
    /// </summary>
    public bool BatterSimulation()
    {
        AISimulationPlayer batter = null;
        AISimulationPlayer pitcher = null;

        // Away bats against the home pitcher in the top half; the roles swap in the bottom.
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            batter = m_Team[(int)TEAM_TYPE.eTM_AWAY].GetCurrBatter();
            pitcher = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher;
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            batter = m_Team[(int)TEAM_TYPE.eTM_HOME].GetCurrBatter();
            pitcher = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher;
        }

        // Any steal attempt, successful or not, uses up the turn. The lineup is not advanced, so
        // the same batter comes up next turn.
        if (IsStealBase(pitcher) == true)
        {
            DisplayStateUI();
            m_turn = false;
        }
        else
        {   
            // The normal rolls run only when no forced hit was applied, and in fixed order. A walk
            // is rolled only after the strikeout roll fails, so each walk chance applies only to
            // plate appearances that were not strikeouts.
            if (IsOpponentForceHit(batter, pitcher) == false)
            {
                if (IsStrikeOut(batter, pitcher) == true)
                {
                    // Records the strikeout on both players before AddOut, which may then update
                    // the win and hold records.
                    batter.AddBatterSO();
                    pitcher.AddPitcherSO();
                    AddOut();
    
                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
    
                        string str = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220067) + " " + stringTBL.GetString(220090);
                        m_TextBroadCastSceneManager.SetText(str, TEXT_COLOR_TYPE.eTCT_OUT);
                    }
                }
                else if (IsBaseOnBalls(batter, pitcher) == true)
                {
                    batter.AddBatterBB();
                    pitcher.AddPitcherBB();
    
                    OnBaseOnBallsRunnerAdvance(batter, pitcher);
                }
                else
                {
                    // Anything that is neither a strikeout nor a walk is a ball in play.
                    OnHit(batter, pitcher);
                }
            }
    
            // Random.Range with int bounds excludes the maximum, so the pitch count runs from 1 to
            // the configured maximum minus 1.
            int pitchingCount = Random.Range(1, m_aiSimulData.GetDataInt(AI_SIMULATION_DATA.eASD_AB_PITCHING_COUNT_MAX));
            pitcher.GetPlayerCardInfo().AddTotalRecord(PLAYERCARD_RECORD.PITCHCOUNT, pitchingCount);
            pitcher.GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.PITCHCOUNT, pitchingCount);
            // Derives a display count from the pitch count. Strikes are drawn from 0 to
            // pitchingCount - 1 and capped at 3; balls take the remainder, capped at 4. Example: 6
            // pitches and a strike roll of 5 give 3 strikes and 3 balls; 9 pitches and a roll of 2
            // give 2 strikes and 4 balls.
            m_StrikeCount = Random.Range(0, pitchingCount);
            if (m_StrikeCount > 3)
                m_StrikeCount = 3;
            m_BallCount = pitchingCount - m_StrikeCount;
            if (m_BallCount > 4)
                m_BallCount = 4;

            // The defending pitcher's strength is adjusted for the pitches just thrown.
            CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_THROW, pitchingCount);
            
            DisplayStateUI();
    
            // The batting team's lineup advances only after a real plate appearance.
            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                m_Team[(int)TEAM_TYPE.eTM_AWAY].AddNextLineUp();
            }
            else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                m_Team[(int)TEAM_TYPE.eTM_HOME].AddNextLineUp();
            }
            // m_ab counts completed plate appearances, not steal-only turns.
            m_ab++;
            m_StrikeCount = 0;
            m_BallCount = 0;
            m_turn = true;
        }

        // Checked before the half-inning switch. So a game that ends on the third out is decided
        // while m_OutCount is still 3 and the half has not changed.
        if (IsGameOver() == true)
        {
            if (m_TextBroadCastSceneManager != null)
            {
                BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                string str = "";
                // Announces the winner by the team name from the team table, or a tie message when
                // the scores are level.
                if (m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score > m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
                {
                    BTeamTBL m_TeamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
                    BTeam homeTeam = null;
                    m_TeamTBL.FindFromTBL(m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID, out homeTeam);
                    str = homeTeam.m_Name + " " + stringTBL.GetString(220089);
                }
                else if (m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score < m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
                {
                    BTeamTBL m_TeamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
                    BTeam awayTeam = null;
                    m_TeamTBL.FindFromTBL(m_Team[(int)TEAM_TYPE.eTM_AWAY].m_UID, out awayTeam);
                    str = awayTeam.m_Name + " " + stringTBL.GetString(220089);
                }
                else
                {
                    str = stringTBL.GetString(220212);
                }

                m_TextBroadCastSceneManager.SetText(str, TEXT_COLOR_TYPE.eTCT_END);
            }

            // False stops the loop in Simulation.
            return false;
        }

        // Three outs, from the plate appearance or from a caught stealer, switch halves. After a
        // top half the same inning continues in the bottom. After a bottom half the inning number
        // rises and team buffs are cleared. Both cases clear the bases and outs before refreshing
        // the scoreboard.
        if (m_OutCount == 3)
        {
            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = stringTBL.GetString(220087) + " " + stringTBL.GetString(220093) + " " + stringTBL.GetString(220101); 
                    m_TextBroadCastSceneManager.SetText(m_Inning + temp, TEXT_COLOR_TYPE.eTCT_END);
                }

                m_InningType = INNING_TYPE.eIT_BOTTOM;
            }
            else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = stringTBL.GetString(220088) + " " + stringTBL.GetString(220093) + " " + stringTBL.GetString(220101); 
                    m_TextBroadCastSceneManager.SetText(m_Inning + temp, TEXT_COLOR_TYPE.eTCT_END);
                }

                // The inning number advances only after the bottom half.
                m_Inning++;
                m_InningType = INNING_TYPE.eIT_TOP;
                ClearMyTeamBuffValue();
            }

            m_BaseRunner[0].Init();
            m_BaseRunner[1].Init();
            m_BaseRunner[2].Init();
            m_OutCount = 0;

            // true marks a half-inning change, which the network inning alarm reacts to.
            UpdateScoreBoard(true);
        }

        return true;
    }

    /// <summary>
    /// Moves the display to the current inning and half and rewrites the batting team's cell for
    /// this inning. In a network battle with the inning alarm enabled and bTurnChangeOrStart set,
    /// it also does the following: turns the display's m_On off, stops auto play, sets the pause
    /// button's controlIsEnabled and the three radio buttons' Value to false, and shows the alarm
    /// box. Each button is found by object name and skipped if absent.
    /// </summary>
    public void UpdateScoreBoard(bool bTurnChangeOrStart = false)
    {
        if (m_TextBroadCastSceneManager != null)
        {
            // The display's inning column index is zero-based.
            m_TextBroadCastSceneManager.ActiveNextInning(m_Inning - 1);
            m_TextBroadCastSceneManager.ActiveFocusHomeTeam(m_InningType);

            // Only the batting side's cell for this inning can have changed.
            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                m_TextBroadCastSceneManager.SetAwayTeamInningScore(m_Inning - 1, m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore[m_Inning - 1]);
            }
            else
            {
                m_TextBroadCastSceneManager.SetHomeTeamInningScore(m_Inning - 1, m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore[m_Inning - 1]);
            }

            if(GlobalData.g_bNetworkBattleMode == true && bTurnChangeOrStart)
            {
                if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_NetworkInningAlarm)
                {
                    DisplayStateUI();
                    m_TextBroadCastSceneManager.m_On = false;
                    GlobalData.GetLevelManager().m_MissionManager.SetAutoPlay(false);
                   
                    GameObject go = GameObject.Find("TBCPauseButton");
                    if(go)
                        go.GetComponent<UIButton>().controlIsEnabled = false;

                    go = GameObject.Find("TBCNormalButton");
                    if(go)
                        go.GetComponent<UIRadioBtn>().Value = false;

                    go = GameObject.Find("TBCFastButton");
                    if(go)
                        go.GetComponent<UIRadioBtn>().Value = false;

                    go = GameObject.Find("TBCSlowButton");
                    if(go)
                        go.GetComponent<UIRadioBtn>().Value = false;

                    m_TextBroadCastSceneManager.ShowNetworkInningAlarmMsgBox(true);
                }
            }
        }
    }

    /// <summary>
    /// Returns the final scores and tells each team whether it won; in a tie both teams get false.
    /// Both teams receive the same win, loss, hold and winning-hit records.
    /// </summary>
    public void GameResult(out int homeScore, out int awayScore)
    {
        homeScore = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score;
        awayScore = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score;

        if (homeScore > awayScore)
        {
            m_Team[(int)TEAM_TYPE.eTM_HOME].PlayerResult(true, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter);
            m_Team[(int)TEAM_TYPE.eTM_AWAY].PlayerResult(false, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter);
        }
        else if (homeScore < awayScore)
        {
            m_Team[(int)TEAM_TYPE.eTM_HOME].PlayerResult(false, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter);
            m_Team[(int)TEAM_TYPE.eTM_AWAY].PlayerResult(true, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter);
        }
        else
        {
            m_Team[(int)TEAM_TYPE.eTM_HOME].PlayerResult(false, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter);
            m_Team[(int)TEAM_TYPE.eTM_AWAY].PlayerResult(false, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter);
        }
    }

    /// <summary>
    /// Plays a complete game without display. InBatterBox runs once before the first turn and again
    /// after every turn that does not end the game.
    /// </summary>
    public void Simulation(uint homeTeam, uint awayTeam, int homeRot, int awayRot, out int homeScore, out int awayScore)
    {
        Initialize(homeTeam, awayTeam, homeRot, awayRot);

        InBatterBox();
        while (BatterSimulation())
        {
            InBatterBox();
        }

        GameResult(out homeScore, out awayScore);
    }

    /// <summary>
    /// Finds a home-team pitcher by card ID: first the current pitcher, then each relief slot below
    /// eBPSS_MAX. Returns null when none matches.
    /// </summary>
    private AISimulationPlayer GetHomeTeamPitcher(uint cardID)
    {
        if (cardID == m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher.GetPlayerCardInfo().GetCardID()){
            return m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher;
        }
        else
        {
            for (int i = 0; i < (int)PITCHER_SUPPLY_SLOT.eBPSS_MAX; i++)
            {
                if (cardID == m_Team[(int)TEAM_TYPE.eTM_HOME].m_PitcherSub[i].GetPlayerCardInfo().GetCardID())
                {
                    return m_Team[(int)TEAM_TYPE.eTM_HOME].m_PitcherSub[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Same search as GetHomeTeamPitcher, over the away team.
    /// </summary>
    private AISimulationPlayer GetAwayTeamPitcher(uint cardID)
    {
        if (cardID == m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher.GetPlayerCardInfo().GetCardID())
        {
            return m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher;
        }
        else
        {
            for (int i = 0; i < (int)PITCHER_SUPPLY_SLOT.eBPSS_MAX; i++)
            {
                if (cardID == m_Team[(int)TEAM_TYPE.eTM_AWAY].m_PitcherSub[i].GetPlayerCardInfo().GetCardID())
                {
                    return m_Team[(int)TEAM_TYPE.eTM_AWAY].m_PitcherSub[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Counts the occupied bases: the three runner slots come before the hitter slot in
    /// AIATK_PLAYER_ROLE.
    /// </summary>
    private int GetRunnerCount()
	{
		int count = 0;
        for (int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_HITTER; i++)
        {
            if (m_BaseRunner[i].m_Runner != null)
                count++;
        }

		return count;
	}

    /// <summary>
    /// True in chance mode, unless cancelled, when a runner stands on second or third.
    /// </summary>
    public bool IsScoringPosition()
    {
        if (m_Type == eGAME_PLAY_TYPE.eGPT_CHANCE)
        {
            if (m_ChancePlayCancel == true)
            {
                return false;
            }

            // Third is checked first; a runner on either base alone is enough.
            if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
                return true;
            if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Scores one run for the batting team in the current inning and updates the display. It
    /// credits the run to the runner, charges it to the slot's m_OnBasePitcher, then re-evaluates
    /// the pitchers and batter of record. Callers must call this before clearing the slot with
    /// Init, since the runner and the charged pitcher are both read from it. rbiBatter is null for
    /// runs scored on a double play, so those runs never set a winning-hit batter.
    /// </summary>
    private void AddPoint(AISimulationRunner runRunner, AISimulationPlayer rbiBatter, AISimulationPlayer pitcher)
    {
        // The crowd sound plays only under the play manager.
        MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
        if (gameManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
        {
            GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD1);
        }

        // The run goes to the batting team (away in the top half, home in the bottom) and is
        // credited to inning m_Inning.
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            m_Team[(int)TEAM_TYPE.eTM_AWAY].AddScore(m_Inning);
            if (m_TextBroadCastSceneManager != null)
            {
				m_TextBroadCastSceneManager.SetAwayTeamRun(m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score);
				m_TextBroadCastSceneManager.SetAwayTeamInningScore(m_Inning - 1, m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore[m_Inning - 1]);
            }
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            m_Team[(int)TEAM_TYPE.eTM_HOME].AddScore(m_Inning);
            if (m_TextBroadCastSceneManager != null)
            {
                m_TextBroadCastSceneManager.SetHomeTeamRun(m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score);
                m_TextBroadCastSceneManager.SetHomeTeamInningScore(m_Inning - 1, m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore[m_Inning - 1]);
            }
        }

        runRunner.m_Runner.AddBatterR();
        runRunner.m_OnBasePitcher.AddPitcherR();

        // Runs after the score change, so the check sees the new score.
        PitcherStateCheckScore(runRunner.m_OnBasePitcher, rbiBatter, pitcher);
    }

    /// <summary>
    /// Credits the out to the defending team's current pitcher, counts it, and re-evaluates the win
    /// and hold records for that pitcher.
    /// </summary>
    private void AddOut()
    {
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher.AddPitcherOut();
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher.AddPitcherOut();
        }

        m_OutCount++;

        PitcherStateCheckOutCount();
    }

	/// <summary>
	/// Ends the game only from the ninth inning on. In the bottom half, three outs with unequal
	/// scores end it, and a home lead ends it at once even before three outs. The bottom of the
	/// twelfth ends at three outs even when tied. In the top half, three outs with the home team
	/// ahead end the game, skipping the bottom. Example: bottom of the tenth, one out, home goes
	/// ahead 5-4, so true.
	/// </summary>
	private bool IsGameOver()
	{
		if (m_Inning >= 9 )
		{
			if (m_InningType == INNING_TYPE.eIT_BOTTOM)
			{
                if (m_OutCount == 3)
                {
				    if (m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score != m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
                    {
					    return true;
                    }
                }
                else
                {
                    if (m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score > m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
                    {
					    return true;
                    }
                }

                // Still tied when the twelfth inning's third out is made: the game ends level.
                if (m_Inning == 12 && m_OutCount == 3)
                {
                    return true;
				}
			}
			else if (m_InningType == INNING_TYPE.eIT_TOP)
			{
                if (m_OutCount == 3)
                {
				    if (m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score > m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
                    {
					    return true;
                    }
                }
			}
		}

        return false;
	}

    /// <summary>
    /// Makes up to two steal attempts and returns true if any attempt was made. Second to third is
    /// tried first, only with third empty. First to second comes next, only with second empty,
    /// which includes a second base the first attempt just vacated. Each try needs a speed
    /// threshold and a roll; success compares the defending catcher's throw stat with the runner's
    /// base-running stat. A success moves the runner and his charged pitcher; a failure removes him
    /// and adds an out.
    /// </summary>
    public bool IsStealBase(AISimulationPlayer pitcher)
    {
        int randorm = 0;

        bool result = false;
        bool bthird = false;
        bool bsecond = false;

		bool bReady = false;

        // The defending catcher's throw stat is read once and used for both attempts.
        float throwStat = GetDefenseTeam().GetDefensePlayer(BPLAYER_DEF_POSITION.eBPDP_CATCHER).GetSBThrowStat();

        // A steal of third is considered only with a runner on second and third open, and needs
        // both enough speed and a roll below the try chance.
        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null && 
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner == null)
        {
            randorm = UnityEngine.Random.Range(0, 100);
            if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetDataInt(AI_SIMULATION_DATA.eASD_3BASE_SB_FAST_RUN) && randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_3BASE_SB_FAST_RUN_TRY))
                bthird = true;
        }

        if (bthird == true)
        {
            // The attempt is recorded whether or not it succeeds.
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner.AddBatterTrySB();

            bReady = false;

            randorm = UnityEngine.Random.Range(0, 100);
            // dif is the catcher's throw minus the runner's base-running. Each band picks its own
            // success chance. A dif outside -70 to 56 matches no band, so bReady stays false and
            // the runner is caught. Example: throw 60 and runner 45 give dif 15, the -10 to 20
            // band.
            float dif = throwStat - m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner.GetBaseRunningStat();// 도루 성공 아웃 수식

            if (-70 <= dif && dif < -40)
            {
                if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_M70TOM40_RUNNER))
                    bReady = true;
            }
            else if (-40 <= dif && dif < -10)
            {
                if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_M40TOM10_RUNNER))
                    bReady = true;
            }
            else if (-10 <= dif && dif < 20)
            {
                if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_M10TO20_RUNNER))
                    bReady = true;
            }
            else if (20 <= dif && dif < 40)
            {
                if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_20TO40_RUNNER))
                    bReady = true;
            }
            else if (40 <= dif && dif <= 56)
            {
                if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_40TO56_RUNNER))
                    bReady = true;
            }

            if (bReady)
            {
                m_sb++;

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string str1 = stringTBL.GetString(220074) + " " + m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220091) + " " + stringTBL.GetString(220098);
                    
                    m_TextBroadCastSceneManager.SetText(str1, TEXT_COLOR_TYPE.eTCT_NORMAL);
                }

                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner.AddBatterSB();
                // Moves the runner and the pitcher charged for him from second to third, then
                // empties second.
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
            }
            else
            {
                m_sbx++;

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string str1 = stringTBL.GetString(220074) + " " + m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220091) + " " + stringTBL.GetString(220099);

                    m_TextBroadCastSceneManager.SetText(str1, TEXT_COLOR_TYPE.eTCT_OUT);
                }

				// Caught: the runner is removed from second, then the out is added, which can end
				// the half.
				m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
				AddOut();
            }

            result = true;
        }

        // A caught stealer may have made the third out. The method then returns before the second
        // attempt and reports that the turn was used.
        if (m_OutCount == 3)
            return true;

        // Runners at or above the fast-speed threshold use the fast try chance; slower ones use
        // the slow chance.
        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner != null && m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner == null)
        {
            randorm = UnityEngine.Random.Range(0, 100);
            if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetDataInt(AI_SIMULATION_DATA.eASD_2BASE_SB_FAST_RUN))
            {
                if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_2BASE_SB_FAST_RUN_TRY))
                    bsecond = true;
            }
            else
            {
                if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_2BASE_SB_SLOW_RUN_TRY))
                    bsecond = true;
            }
        }

        if (bsecond == true)
        {
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner.AddBatterTrySB();

			bReady = false;

            randorm = UnityEngine.Random.Range(0, 100);
            // Here only which of the two stats is higher matters. A runner at least as good as the
            // catcher uses the better-runner chance; otherwise the better-catcher chance applies.
            if (throwStat <= m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner.GetBaseRunningStat())
            {
                if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_BETTER_RUNNER))
                    bReady = true;
            }
            else
            {
                if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_BETTER_CATCHER))
                    bReady = true;
            }

            if (bReady)
            {
                m_sb++;

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string str2 = stringTBL.GetString(220073) + " " + m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220091) + " " + stringTBL.GetString(220098);

                    m_TextBroadCastSceneManager.SetText(str2, TEXT_COLOR_TYPE.eTCT_NORMAL);
                }

                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner.AddBatterSB();
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
            }
            else
            {
                m_sbx++;

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string str2 = stringTBL.GetString(220073) + " " + m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220091) + " " + stringTBL.GetString(220099);
                    
                    m_TextBroadCastSceneManager.SetText(str2, TEXT_COLOR_TYPE.eTCT_OUT);
                }

				m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
				AddOut();
            }

            result = true;
        }

        return result;
    }

    /// <summary>
    /// Gives the computer-controlled side a scripted hit. It never fires while the player's team
    /// bats, and only in innings 5, 6 and 7, where per depends on the out count. In other innings
    /// per and per1 stay 0, and a roll of 0 to 99 is never below 0, so the method returns false.
    /// When both gate rolls pass, random3 picks single, double, triple or home run from the
    /// cumulative chances per2 to per5.
    /// </summary>
    public bool IsOpponentForceHit(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        if (IsMyTeamAttack() == true)
            return false;

        int random = UnityEngine.Random.Range(0, 100);
        int random2 = UnityEngine.Random.Range(0, 100);
        int random3 = UnityEngine.Random.Range(0, 100);

        float per = 0;
        float per1 = 0;
        float per2 = 0;
        float per3 = 0;
        float per4 = 0;
        float per5 = 0;

        // Fixed landing points for forced hits: an angle in degrees around the vertical axis and a
        // distance from home plate.
        float angle = 0;
        float y = 60;

        float angle2 = 15;
        float y2 = 80;

        float angle3 = 44;
        float y3 = 94;

        if (m_Inning == 5)
        {
            if (m_OutCount == 0) per = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_0OUT_FORCE_HIT);
            else if (m_OutCount == 1) per = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_1OUT_FORCE_HIT);
            else if (m_OutCount == 2) per = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_2OUT_FORCE_HIT);

            per1 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT);
            per2 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_1B);
            per3 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_2B);
            per4 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_3B);
            per5 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_HR);
        }
        else if (m_Inning == 6)
        {
            if (m_OutCount == 0) per = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_0OUT_FORCE_HIT);
            else if (m_OutCount == 1) per = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_1OUT_FORCE_HIT);
            else if (m_OutCount == 2) per = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_2OUT_FORCE_HIT);

            per1 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT);
            per2 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_1B);
            per3 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_2B);
            per4 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_3B);
            per5 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_HR);
        }
        else if (m_Inning == 7)
        {
            if (m_OutCount == 0) per = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_0OUT_FORCE_HIT);
            else if (m_OutCount == 1) per = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_1OUT_FORCE_HIT);
            else if (m_OutCount == 2) per = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_2OUT_FORCE_HIT);

            per1 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT);
            per2 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_1B);
            per3 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_2B);
            per4 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_3B);
            per5 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_HR);
        }

        // Two separate rolls must both pass: the situational chance per and the general chance
        // per1.
        if (random < per && random2 < per1)
        {
            if (random3 < per2)
            {
                // Rotating the forward vector by the angle gives the landing point. Angle 0 at
                // distance 60 is straight ahead at (0, 0, 60); angle 15 at 80 lands near (20.7, 0,
                // 77.3).
                Quaternion q = Quaternion.AngleAxis(angle, Vector3.up);
                var pos = Vector3.forward * y;
                pos = q * pos;
                OnSingleHitRunnerAdvance(batter, pitcher, angle, y, pos);

                Debug.LogError("CPU Force Hit 1B");
            }
            else if (random3 < per2 + per3)
            {
                Quaternion q = Quaternion.AngleAxis(angle2, Vector3.up);
                var pos = Vector3.forward * y2;
                pos = q * pos;
                OnDoubleHitRunnerAdvance(batter, pitcher, angle2, y2, pos);

                Debug.LogError("CPU Force Hit 2B");
            }
            else if (random3 < per2 + per3 + per4)
            {
                Quaternion q = Quaternion.AngleAxis(angle3, Vector3.up);
                var pos = Vector3.forward * y3;
                pos = q * pos;
                OnTripleHitRunnerAdvance(batter, pitcher, angle3, y3, pos);

                Debug.LogError("CPU Force Hit 3B");
            }
            else if (random3 < per2 + per3 + per4 + per5)
            {
                OnHomeRunRunnerAdvance(batter, pitcher);
                Debug.LogError("CPU Force Hit HR");
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Strikeout roll. dif is the pitcher's strikeout stat minus the batter's contact for that
    /// pitcher's throwing hand, and the band containing dif selects the chance. Outside -60 to 60
    /// no band matches, so there is no strikeout. Example: pitcher 70 and batter 55 give dif 15,
    /// the 0 to 30 band.
    /// </summary>
    public bool IsStrikeOut(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        bool bLeftRight = false;

        // bLeftRight tells GetBatterContact whether the pitcher throws left-handed.
        if (GameRule.IsLeftThrow(pitcher.GetPlayerCardBaseInfo().GetHand()))
        {
            bLeftRight = true;
        }
        int randorm = UnityEngine.Random.Range(0, 100);
        float dif = pitcher.GetStrikeOutStat() - batter.GetBatterContact(bLeftRight);

        if (-60 <= dif && dif < -30)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SO_M60TOM30_BATTER))
            {
                m_so++;
                return true;
            }
        }
        else if (-30 <= dif && dif < 0)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SO_M30TO0_BATTER))
            {
                m_so++;
                return true;
            }
        }
        else if (0 <= dif && dif < 30)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SO_0TO30_BATTER))
            {
                m_so++;
                return true;
            }
        }
        else if (30 <= dif && dif <= 60)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SO_30TO60_BATTER))
            {
                m_so++;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Walk roll, built like IsStrikeOut but using the pitcher's walk stat instead of the strikeout
    /// stat. A dif outside -60 to 60 gives no walk.
    /// </summary>
    public bool IsBaseOnBalls(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        bool bLeftRight = false;

        if (GameRule.IsLeftThrow(pitcher.GetPlayerCardBaseInfo().GetHand()))
        {
            bLeftRight = true;
        }

        int randorm = UnityEngine.Random.Range(0, 100);
        float dif = pitcher.GetBaseOnBallsStat() - batter.GetBatterContact(bLeftRight);

        if (-60 <= dif && dif < -30)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_BB_M60TOM30_BATTER))
            {
                m_bb++;
                return true;
            }
        }
        else if (-30 <= dif && dif < 0)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_BB_M30TO0_BATTER))
            {
                m_bb++;
                return true;
            }
        }
        else if (0 <= dif && dif < 30)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_BB_0TO30_BATTER))
            {
                m_bb++;
                return true;
            }
        }
        else if (30 <= dif && dif <= 60)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_BB_30TO60_BATTER))
            {
                m_bb++;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Resolves a ball in play in stages. The distance (per) comes from a short, middle or long
    /// range, chosen by how batter and pitcher length compare, plus a random correction whose
    /// spread depends on batter power. The horizontal angle x comes from push, center or pull
    /// ranges and is mirrored for left-handed batters. A ball beyond the ground length is a home
    /// run. Otherwise a forced-out or forced-hit roll may decide the play; if neither applies, the
    /// fielders found for the landing point decide between hit, fly out and ground out.
    /// </summary>
    public void OnHit(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        bool bLeftRight = false;
        float x = 0;

        if (GameRule.IsLeftThrow(pitcher.GetPlayerCardBaseInfo().GetHand()))
        {
            bLeftRight = true;
        }

        bool bBatterLeft = false;

        // These two hand values count as a left-handed batter, which mirrors the angle later.
        if (batter.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
            batter.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_RTLH)
        {
            bBatterLeft = true;
        }

        int randorm = 0;

        float per = 0;
        float per1 = 0;
        float per2 = 0;
        float per3 = 0;
        float per7 = 0;
        float per8 = 0;     
        // dif is batter length minus pitcher length. It chooses the distance weights here and,
        // later, the forced-out and forced-hit chances.
        float dif = batter.GetBatterLength(bLeftRight) - pitcher.GetPitcherLength();

        // per2 is the short-range chance and per3 the cumulative short-plus-middle chance.
        // Example: short 30 and middle 40 give per3 70, so rolls 0-29 are short, 30-69 middle and
        // 70-99 long.
        if (dif > 20)
        {
            per2 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_BATTER_SHORT);
            per3 = per2 + m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_BATTER_MID);
        }
        else if (dif >= -20)
        {
            per2 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_SAME_SHORT);
            per3 = per2 + m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_SAME_MID);
        }
        else
        {
            per2 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_PITCHER_SHORT);
            per3 = per2 + m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_PITCHER_MID);
        }

        randorm = UnityEngine.Random.Range(0, 100);
        if (randorm < per2)
        {
            // The + 1 on the maximum widens the drawn range by one unit at the top.
            per = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_SHORT_MIN), m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_SHORT_MAX) + 1);
        }
        else if (randorm >= per2 && randorm < per3)
        {
            per = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_MID_MIN), m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_MID_MAX) + 1);
        }
        else
        {
            per = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_LONG_MIN), m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_LONG_MAX) + 1);
        }

        AI_SIMULATION_DATA key1 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
        AI_SIMULATION_DATA key2 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
        AI_SIMULATION_DATA key3 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
        AI_SIMULATION_DATA key4 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
        AI_SIMULATION_DATA key5 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;

        // Power tiers pick a set of five cumulative chances for the distance correction. Each tier
        // uses the key set named for the next ten points up, so power 80 to 89 uses the 90 set.
        // Below 40 all five keys keep the default assigned above.
        if (batter.BatterPower() >= 90)
        {
            key1 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
            key2 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_DECREASE;
            key3 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MIDDLE;
            key4 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_INCREASE;
            key5 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_INCREASE;
        }
        else if (batter.BatterPower() >= 80)
        {
            key1 = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_MAX_DECREASE;
            key2 = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_DECREASE;
            key3 = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_MIDDLE;
            key4 = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_INCREASE;
            key5 = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_MAX_INCREASE;
        }
        else if (batter.BatterPower() >= 70)
        {
            key1 = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_MAX_DECREASE;
            key2 = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_DECREASE;
            key3 = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_MIDDLE;
            key4 = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_INCREASE;
            key5 = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_MAX_INCREASE;
        }        
        else if (batter.BatterPower() >= 60)
        {
            key1 = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_MAX_DECREASE;
            key2 = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_DECREASE;
            key3 = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_MIDDLE;
            key4 = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_INCREASE;
            key5 = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_MAX_INCREASE;
        }
        else if (batter.BatterPower() >= 50)
        {
            key1 = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_MAX_DECREASE;
            key2 = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_DECREASE;
            key3 = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_MIDDLE;
            key4 = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_INCREASE;
            key5 = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_MAX_INCREASE;
        }        
        else if (batter.BatterPower() >= 40)
        {
            key1 = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_MAX_DECREASE;
            key2 = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_DECREASE;
            key3 = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_MIDDLE;
            key4 = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_INCREASE;
            key5 = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_MAX_INCREASE;
        }

        // A 0 to 100 roll walks the cumulative bands key1, key1+key2 and so on to choose a min/max
        // pair; the fifth case takes everything beyond the first four. Example: chances 10, 20, 40
        // and 20 put a roll of 35 in the third band.
        float revision = UnityEngine.Random.Range(0f, 100f);
        if (revision < m_aiSimulData.GetData(key1))
        {
            per7 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_DECREASE_MIN);
            per8 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_DECREASE_MAX);
        }
        else if (revision >= m_aiSimulData.GetData(key1) && revision < m_aiSimulData.GetData(key1) + m_aiSimulData.GetData(key2))
        {
            per7 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_DECREASE_MIN);
            per8 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_DECREASE_MAX);
        }
        else if (revision >= m_aiSimulData.GetData(key1) + m_aiSimulData.GetData(key2) && revision < m_aiSimulData.GetData(key1) + m_aiSimulData.GetData(key2) + m_aiSimulData.GetData(key3))
        {
            per7 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MIDDLE_MIN);
            per8 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MIDDLE_MAX);
        }
        else if (revision >= m_aiSimulData.GetData(key1) + m_aiSimulData.GetData(key2) + m_aiSimulData.GetData(key3) && revision < m_aiSimulData.GetData(key1) + m_aiSimulData.GetData(key2) + m_aiSimulData.GetData(key3) + m_aiSimulData.GetData(key4))
        {
            per7 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_INCREASE_MIN);
            per8 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_INCREASE_MAX);
        }
        else
        {
            per7 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_INCREASE_MIN);
            per8 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_INCREASE_MAX);
        }
        // The correction is drawn between the chosen min and max and added to the distance, which
        // is then floored at 0.
        revision = UnityEngine.Random.Range(per7, per8);
        per += revision;

        if (per < 0) per = 0;

        // per1 and per2 are reused as the right and center chances for the angle; the remainder is
        // left.
        per1 = 0;
        per2 = 0;

        // Infield versus outfield distance, and contact at or above the threshold versus below,
        // each select their own right/center weights.
        if (per <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_RENGTH))
        {
            if (batter.GetBatterContact(bLeftRight) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CONTACT))
            {
                per1 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_OVER_RIGHT);
                per2 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_OVER_CENTER);
            }
            else
            {
                per1 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_UNDER_RIGHT);
                per2 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_UNDER_CENTER);
            }
        }
        else
        {
            if (batter.GetBatterContact(bLeftRight) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CONTACT))
            {
                per1 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_OVER_RIGHT);
                per2 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_OVER_CENTER);
            }
            else
            {
                per1 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_UNDER_RIGHT);
                per2 = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_UNDER_CENTER);
            }
        }

        // dif2, the pitcher's strikeout stat minus batter contact, selects the push, center or
        // pull angle table; at 20 or more the push table is used.
        float dif2 = pitcher.GetStrikeOutStat() - batter.GetBatterContact(bLeftRight);

        randorm = UnityEngine.Random.Range(0, 100);
        if (dif2 >= 20)
        {
            if (randorm < per1)
            {
                // The bounds 46 (push right maximum) and -45 (pull left minimum) are fixed in
                // code; every other bound comes from the simulation data.
                x = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PUSH_RIGHT_MIN), 46);
            }
            else if (randorm >= per1 && randorm < per1 + per2)
            {
                x = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PUSH_CENTER_MIN), m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PUSH_CENTER_MAX) + 1);
            }
            else
            {
                x = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PUSH_LEFT_MIN), m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PUSH_LEFT_MAX) + 1);
            }
        }
        else if (dif2 >= (0 - per1) + per2)
        {
            if (randorm < per1)
            {
                x = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_RIGHT_MIN), m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_RIGHT_MAX) + 1);
            }
            else if (randorm >= per1 && randorm < per1 + per2)
            {
                x = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_CENTER_MIN), m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_CENTER_MAX) + 1);
            }
            else
            {
                x = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_LEFT_MIN), m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_LEFT_MAX) + 1);
            }
        }
        else
        {
            if (randorm < per1)
            {
                x = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PULL_RIGHT_MIN), m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PULL_RIGHT_MAX) + 1);
            }
            else if (randorm >= per1 && randorm < per1 + per2)
            {
                x = UnityEngine.Random.Range(m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PULL_CENTER_MIN), m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PULL_CENTER_MAX) + 1);
            }
            else
            {
                x = UnityEngine.Random.Range(-45, m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PULL_LEFT_MAX) + 1);
            }
        }

        // Mirroring the angle lets the same tables serve left-handed batters.
        if (bBatterLeft == true)
        {
            x *= -1;
        }

        // Home run when the distance exceeds the fence length; no landing point is stored in that
        // case.
        if (per > m_GroundLength)
        {
            OnHomeRunRunnerAdvance(batter, pitcher);
            return;
        }

        // Landing point: the forward vector scaled by the distance and rotated by x degrees about
        // the vertical axis. Example: per 50 and x 30 give about (25, 0, 43.3).
        Quaternion q = Quaternion.AngleAxis(x, Vector3.up);
        var pos = Vector3.forward * per;
        pos = q * pos;
        
        m_BallPos = pos;

        randorm = UnityEngine.Random.Range(0, 100);

        bool bForceOut = false;
        bool bForceHit = false;

        // Reuses the length dif from above. A batter with the weaker length can only get a forced
        // out, a stronger one only a forced hit; outside -60 to 60 neither roll applies.
        if (-60 <= dif && dif < -30)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHOUT_M60TOM30_BATTER))
                bForceOut = true;
        }
        else if (-30 <= dif && dif < 0)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_M30TO0_BATTER))
                bForceOut = true;
        }
        else if (0 <= dif && dif < 30)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_0TO30_BATTER))
                bForceHit = true;
        }
        else if (30 <= dif && dif <= 60)
        {
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_30TO60_BATTER))
                bForceHit = true;
        }

        // One roll splits forced outs cumulatively: infield fly first, then infield ground ball,
        // and outfield fly for everything above both chances.
        if (bForceOut == true)
        {
            randorm = UnityEngine.Random.Range(0, 100);
            if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY))
            {
                OnFlyBallInField(batter, pitcher, x, per, pos);
                return;
            }

            if (randorm >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY) &&
                randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY) + m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_GROUND))
            {
                // An infield grounder gets a new whole-number distance from 0 to 49 along the same
                // angle, and the landing point is recomputed from it.
                per = UnityEngine.Random.Range(0, 50);
                q = Quaternion.AngleAxis(x, Vector3.up);
                pos = Vector3.forward * per;
                pos = q * pos;
                m_BallPos = pos;
                OnGroundBallInField(batter, pitcher, x, per, pos);
                return;
            }

            if (randorm >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY) + m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_GROUND))
            {
                OnFlyBallOutField(batter, pitcher, x, per, pos);
                return;
            }
        }

        // The defender's averaged defence, throw and position stats are subtracted from the
        // batter's speed. The band of that difference sets cumulative single and double chances;
        // the rest is a triple. If no defender is returned, the ball falls through to normal
        // fielding below.
        if (bForceHit == true)
        {
            // The fielder PositionNearPlayer returns for the landing point; it may be null.
            AISimulationPlayer defender = GetDefenseTeam().PositionNearPlayer(pos);
            if (defender != null)
            {
                float defenseStat = defender.CommonDefence();
                float throwStat = defender.CommonThrow();
                float posStat = defender.GetPositionStat();

                // Example: batter speed 70 against stats 60, 50 and 70 (average 60) gives spd 10,
                // the 0 to 30 band.
                float spd = batter.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER) - ((defenseStat + throwStat + posStat) / 3);
                randorm = UnityEngine.Random.Range(0, 100);

                float perSingle = 0;
                float perDouble = 0;

                if (-60 <= spd && spd < -30)
                {
                    perSingle = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M60TOM30_BATTER);
                    perDouble = perSingle + m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_2B_M60TOM30_BATTER);
                }
                else if (-30 <= spd && spd < 0)
                {
                    perSingle = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M30TO0_BATTER);
                    perDouble = perSingle + m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_2B_M30TO0_BATTER);
                }
                else if (0 <= spd && spd < 30)
                {
                    perSingle = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_0TO30_BATTER);
                    perDouble = perSingle + m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_2B_0TO30_BATTER);
                }
                else if (30 <= spd && spd <= 60)
                {
                    perSingle = m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_30TO60_BATTER);
                    perDouble = perSingle + m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_2B_30TO60_BATTER);
                }

                // randorm below perSingle is a single, below perDouble a double, and anything else
                // a triple.
                if (randorm < perSingle)
                {
                    // Single
                    OnSingleHitRunnerAdvance(batter, pitcher, x, per, pos);
                }
                else if (randorm < perDouble)
                {
                    // Double
                    OnDoubleHitRunnerAdvance(batter, pitcher, x, per, pos);
                }
                else
                {
                    // Triple
                    OnTripleHitRunnerAdvance(batter, pitcher, x, per, pos);
                }
                return;
            }
        }

        // Normal fielding: CatchPlayer looks for a fielder who can catch at the landing point.
        AISimulationPlayer player = GetDefenseTeam().CatchPlayer(pos);
        // Infield: with no fielder it is a single; otherwise a roll chooses infield fly or ground
        // ball.
        if (per <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_RENGTH))
        {
            if (player == null)
            {
				OnSingleHitRunnerAdvance(batter, pitcher, x, per, pos);
            }
            else
            {
                randorm = UnityEngine.Random.Range(0, 100);
                if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_FLY))
                {
                    OnFlyBallInField(batter, pitcher, x, per, pos);
                }
                else
                {
                    OnGroundBallInField(batter, pitcher, x, per, pos);
                }
            }
        }
        else
        {
            // Outfield: a catching fielder makes it a fly out. Otherwise, if BoundCatchPlayer
            // returns a fielder, it is a single. With neither, a short ball is still a single and
            // a longer one is a double or a triple by roll.
            if (player == null)
            {
                player = GetDefenseTeam().BoundCatchPlayer(pos);
                if (player == null)
                {
                    // Within the single-distance limit a ball nobody fields is still only a
                    // single.
                    if (per <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_1BASE_RENGTH))
                    {
                        OnSingleHitRunnerAdvance(batter, pitcher, x, per, pos);
                    }
                    else
                    {
                        randorm = UnityEngine.Random.Range(0,100);
                        if (randorm < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_2BASE))
                        {
                            OnDoubleHitRunnerAdvance(batter, pitcher, x, per, pos);
                        }
                        else
                        {
					        OnTripleHitRunnerAdvance(batter, pitcher, x, per, pos);    
                        }
                    }
                }
                else
                {
                    OnSingleHitRunnerAdvance(batter, pitcher, x, per, pos);
                }
            }
            else
            {
                OnFlyBallOutField(batter, pitcher, x, per, pos);                
            }
        }
    }

    /// <summary>
    /// Moves runners only when forced. First goes to second whenever first is occupied. Second goes
    /// to third only if first is also occupied. Third scores only with the bases loaded. Example:
    /// runners on first and third: first moves to second, third stays, no run. The batter then
    /// takes first.
    /// </summary>
    private void OnBaseOnBallsRunnerAdvance(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        int rbi = 0;
        // Works from the lead forced runner backward, so each target base is empty before a runner
        // moves into it.
        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner != null)
        {
            if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null)
            {
                if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
                {
                    AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], batter, pitcher);
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                    batter.AddBatterRBI();
                    rbi = 1;
                    m_r++;
                }

                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
            }

            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner;
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher;
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
        }

        // The batter takes first, charged to the pitcher who walked him.
        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher = pitcher;
        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner = batter;

        if (m_TextBroadCastSceneManager != null)
        {
            BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
            string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220068);

            if (rbi != 0)
            {
                temp += " " + stringTBL.GetString(220133) + " " + stringTBL.GetString(220075);
            }

            // The text color shows whether the walk drove in a run.
            m_TextBroadCastSceneManager.SetText(temp, rbi == 0 ? TEXT_COLOR_TYPE.eTCT_NORMAL : TEXT_COLOR_TYPE.eTCT_RUN);

            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                m_Team[(int)TEAM_TYPE.eTM_AWAY].AddBB();
                m_TextBroadCastSceneManager.SetAwayTeamBall(m_Team[(int)TEAM_TYPE.eTM_AWAY].m_BBCount);
            }
            else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                m_Team[(int)TEAM_TYPE.eTM_HOME].AddBB();
                m_TextBroadCastSceneManager.SetHomeTeamBall(m_Team[(int)TEAM_TYPE.eTM_HOME].m_BBCount);
            }
        }
    }

    /// <summary>
    /// On a single, a runner on third always scores. A runner on second scores only if the ball
    /// went farther than the advance distance and the runner is fast enough; otherwise he stops at
    /// third. A runner on first can reach third only under the same conditions and only when third
    /// is free, that is when second was empty or its runner scored.
    /// </summary>
    private void OnSingleHitRunnerAdvance(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        // Bases are emptied from third backward so each runner moves into a slot already vacated;
        // the batter goes onto first last.
        batter.AddBatter1B();
        pitcher.AddPitcherHit();

        bool bAdvance = false;
        int rbi = 0;

        m_h++;

        // At most two runs can score on a single (from third and from second), which is all the
        // rbi switch below covers.
        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
        {
            AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], batter, pitcher);
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
            batter.AddBatterRBI();
            rbi++;
            m_r++;
        }

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null)
        {
            if (y > m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_Y) && m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_SPEED))
                bAdvance = true;

            if (bAdvance == true)
            {
                AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER], batter, pitcher);
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
                batter.AddBatterRBI();
                rbi++;
                // bAdvance is reset because the same flag is reused for the runner on first.
                bAdvance = false;
                m_r++;
            }
            else
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
            }
        }

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner != null)
        {
            // Third is checked after the second-base runner was handled. So the runner on first
            // can reach third only if that runner scored or there was none.
            if (y > m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_Y) && 
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner == null && 
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_SPEED))
                bAdvance = true;

            if (bAdvance == true)
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
                bAdvance = false;
            }
            else
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
            }
        }

        // The batter is placed on first only after the old runner has left it.
        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher = pitcher;
        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner = batter;

        // A hit adjusts the defending pitcher's strength with a pitch count of 0.
        CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT, 0);

        if (m_TextBroadCastSceneManager != null)
        {
            BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
            switch (rbi)
            {
                case 0:
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220046);
                    
                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_NORMAL);
                    break;
                case 1:
                    string temp1 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220075) + " " + stringTBL.GetString(220046);

                    m_TextBroadCastSceneManager.SetText(temp1, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
                case 2:
                    string temp2 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220077) + " " + stringTBL.GetString(220046);

					m_TextBroadCastSceneManager.SetText(temp2, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
            }

            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                m_Team[(int)TEAM_TYPE.eTM_AWAY].AddHit();
                m_TextBroadCastSceneManager.SetAwayTeamHit(m_Team[(int)TEAM_TYPE.eTM_AWAY].m_HCount);
            }
            else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                m_Team[(int)TEAM_TYPE.eTM_HOME].AddHit();
                m_TextBroadCastSceneManager.SetHomeTeamHit(m_Team[(int)TEAM_TYPE.eTM_HOME].m_HCount);
            }
        }
    }

    /// <summary>
    /// On a double, runners on third and second always score. A runner on first scores when the
    /// defender's throw stat and his own speed pass their thresholds; otherwise he stops at third.
    /// The batter ends on second, and rbi ranges from 0 to 3.
    /// </summary>
    private void OnDoubleHitRunnerAdvance(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        batter.AddBatter2B();
        pitcher.AddPitcherHit();

        int rbi = 0;

        m_h++;

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
        {
            AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], batter, pitcher);
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
            batter.AddBatterRBI();
            rbi++;
            m_r++;
        }

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null)
        {
            AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER], batter, pitcher);
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
            batter.AddBatterRBI();
            rbi++;
            m_r++;
        }

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner != null)
        {
            // The fielder PositionNearPlayer returns for the landing point decides whether the
            // runner from first can score.
            AISimulationPlayer defender = GetDefenseTeam().PositionNearPlayer(pos);

            if (defender.CommonThrow() <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_D_HIT_ADD_ADVANCE_SPEED) && 
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_D_HIT_ADD_ADVANCE_THROW))
            {
                AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER], batter, pitcher);
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
                batter.AddBatterRBI();
                rbi++;
                m_r++;
            }
            else
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
            }
        }

        // Second was emptied above, so the batter can take it.
        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher = pitcher;
        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner = batter;

        CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT, 0);

        if (m_TextBroadCastSceneManager != null)
        {
            BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
            switch (rbi)
            {
                case 0:
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220076);

                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_NORMAL);
                    break;
                case 1:
                    string temp1 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220075) + " " + stringTBL.GetString(220076);

                    m_TextBroadCastSceneManager.SetText(temp1, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
                case 2:
                    string temp2 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220077) + " " + stringTBL.GetString(220076);

                    m_TextBroadCastSceneManager.SetText(temp2, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
                case 3:
                    string temp3 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220079) + " " + stringTBL.GetString(220076);

                    m_TextBroadCastSceneManager.SetText(temp3, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
            }

            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                m_Team[(int)TEAM_TYPE.eTM_AWAY].AddHit();
                m_TextBroadCastSceneManager.SetAwayTeamHit(m_Team[(int)TEAM_TYPE.eTM_AWAY].m_HCount);
            }
            else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                m_Team[(int)TEAM_TYPE.eTM_HOME].AddHit();
                m_TextBroadCastSceneManager.SetHomeTeamHit(m_Team[(int)TEAM_TYPE.eTM_HOME].m_HCount);
            }
        }
    }

    /// <summary>
    /// Every runner scores, from third, second and first in that order, and the batter takes third;
    /// rbi ranges from 0 to 3.
    /// </summary>
    private void OnTripleHitRunnerAdvance(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        batter.AddBatter3B();
        pitcher.AddPitcherHit();

        int rbi = 0;

        m_h++;

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
        {
            AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], batter, pitcher);
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
            batter.AddBatterRBI();
            rbi++;
            m_r++;
        }

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null)
        {
            AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER], batter, pitcher);
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
            batter.AddBatterRBI();
            rbi++;
            m_r++;
        }

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner != null)
        {
            AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER], batter, pitcher);
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
            batter.AddBatterRBI();
            rbi++;
            m_r++;
        }

        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = pitcher;
        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = batter;

        CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT, 0);

        if (m_TextBroadCastSceneManager != null)
        {
            BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
            switch (rbi)
            {
                case 0:
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220078);

                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_NORMAL);
                    break;
                case 1:
                    string temp1 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220075) + " " + stringTBL.GetString(220078);

                    m_TextBroadCastSceneManager.SetText(temp1, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
                case 2:
                    string temp2 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220077) + " " + stringTBL.GetString(220078);
                    
                    m_TextBroadCastSceneManager.SetText(temp2, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
                case 3:
                    string temp3 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220079) + " " + stringTBL.GetString(220078);

                    m_TextBroadCastSceneManager.SetText(temp3, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
            }

            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                m_Team[(int)TEAM_TYPE.eTM_AWAY].AddHit();
                m_TextBroadCastSceneManager.SetAwayTeamHit(m_Team[(int)TEAM_TYPE.eTM_AWAY].m_HCount);
            }
            else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                m_Team[(int)TEAM_TYPE.eTM_HOME].AddHit();
                m_TextBroadCastSceneManager.SetHomeTeamHit(m_Team[(int)TEAM_TYPE.eTM_HOME].m_HCount);
            }
        }
    }

    /// <summary>
    /// All runners score, then the batter scores too. rbi is therefore 1 to 4, which the switch
    /// covers, and the crowd sound is swapped under the play manager.
    /// </summary>
    private void OnHomeRunRunnerAdvance(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        batter.AddBatterHR();
        pitcher.AddPitcherHit();

        int rbi = 0;
        
        m_h++;

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
        {
            AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], batter, pitcher);
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
            batter.AddBatterRBI();
            rbi++;
            m_r++;
        }

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null)
        {
            AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER], batter, pitcher);
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
            batter.AddBatterRBI();
            rbi++;
            m_r++;
        }

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner != null)
        {
            AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER], batter, pitcher);
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
            batter.AddBatterRBI();
            rbi++;
            m_r++;
        }

        // The batter is placed on first only so AddPoint can read him and the charged pitcher from
        // a slot; the slot is cleared right after.
        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher = pitcher;
        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner = batter;

        AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER], batter, pitcher);
        m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
		batter.AddBatterRBI();
        rbi++;
        m_r++;

        // Home runs use their own strength adjustment.
        CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HOMERUN, 0);

        if (m_TextBroadCastSceneManager != null)
        {
            BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
            switch (rbi)
            {
                case 1:
                    string temp1 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220083) + " " + stringTBL.GetString(220092);

                    m_TextBroadCastSceneManager.SetText(temp1, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
                case 2:
                    string temp2 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220084) + " " + stringTBL.GetString(220092);

                    m_TextBroadCastSceneManager.SetText(temp2, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
                case 3:
                    string temp3 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220085) + " " + stringTBL.GetString(220092);

                    m_TextBroadCastSceneManager.SetText(temp3, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
                case 4:
                    string temp4 = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220086) + " " + stringTBL.GetString(220092);
                    
                    m_TextBroadCastSceneManager.SetText(temp4, TEXT_COLOR_TYPE.eTCT_RUN);
                    break;
            }

            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                m_Team[(int)TEAM_TYPE.eTM_AWAY].AddHit();
                m_TextBroadCastSceneManager.SetAwayTeamHit(m_Team[(int)TEAM_TYPE.eTM_AWAY].m_HCount);
            }
            else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                m_Team[(int)TEAM_TYPE.eTM_HOME].AddHit();
                m_TextBroadCastSceneManager.SetHomeTeamHit(m_Team[(int)TEAM_TYPE.eTM_HOME].m_HCount);
            }
        }

        MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
        if (gameManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
        {
            GlobalData.GetSoundManager().StopSound(GAME_SOUND.eGS_SPECTATOR_CROWD1);
            GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD2);            
        }
    }

    /// <summary>
    /// An infield fly is an out for the batter; runners never move on it.
    /// </summary>
    private void OnFlyBallInField(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        // The batter gets an at-bat, and the defending pitcher gets the out through AddOut.
        batter.AddBatterBat();
        AddOut();

        m_if++;

        if (m_TextBroadCastSceneManager != null)
        {
            BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
            string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220080) + " " + stringTBL.GetString(220090);

            m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
        }
    }

    /// <summary>
    /// An outfield fly is an out, followed by tag-ups. Only the lead runner (third if occupied,
    /// else second) can be thrown out, and only when the defender's throw stat is above its
    /// threshold and his speed below his. Otherwise a runner from third scores as a sacrifice fly,
    /// and a runner from second takes third. A runner on second behind a runner from third always
    /// takes third.
    /// </summary>
    private void OnFlyBallOutField(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        batter.AddBatterBat();
        AddOut();
        m_of++;

		// The catch made the third out, so no runner moves.
		if( m_OutCount == 3 )
		{
			if (m_TextBroadCastSceneManager != null)
			{
				BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220081) + " " + stringTBL.GetString(220090);

				m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
			}
            return;
		}

        // bCatch is decided for the lead runner only and reset after his out, so a trailing runner
        // on second is never thrown out on the same play.
        bool bCatch = false;
        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
        {
            AISimulationPlayer defender = GetDefenseTeam().PositionNearPlayer(pos);

            if (defender.CommonThrow() > m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_THROW) &&
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_SPEED))
                bCatch = true;
        }
        else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null)
        {
            AISimulationPlayer defender = GetDefenseTeam().PositionNearPlayer(pos);

            if (defender.CommonThrow() > m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_THROW) &&
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) < m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_SPEED))
                bCatch = true;
        }

        int randorm = 0;
        // key records whose tag-up failed (2 from third, 1 from second, 0 for none), and randorm
        // is reused as a flag that a run scored; together they choose the broadcast text.
        int key = 0;

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
        {
            if (bCatch == true)
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner.AddRunningOut();
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                // The retouch out goes through AddOut, so the pitcher is credited and the win and
                // hold checks run again.
                AddOut();
                bCatch = false;
                key = 2;
                m_as++;
            }
            else
            {
                // Scores before clearing the slot, then credits the RBI and the sacrifice fly to
                // the batter.
                AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], batter, pitcher);
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                batter.AddBatterRBI();
                batter.AddBatterSFly();
                randorm++;
                m_r++;
            }
        }

        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null)
        {
            if (bCatch == true)
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner.AddRunningOut();
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
                AddOut();
                bCatch = false;
                key = 1;
                m_as++;
            }
            else
            {
                // Third is free here, because its runner either scored or was put out above.
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
            }
        }

        if (m_TextBroadCastSceneManager != null)
        {
            BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
            string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220081) + " " + stringTBL.GetString(220090);

            switch (key)
            {
                case 0:
                    // With key 0, either nobody scored (and third is occupied only if a runner
                    // moved up from second), or the runner from third scored. The text then
                    // differs by whether third is now occupied.
                    if (randorm == 0)
                    {
                        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
                        {
                            temp += " " + stringTBL.GetString(220074) + " " + stringTBL.GetString(220102);
                        }
                    }
                    else
                    {
                        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
                        {
                            temp += " " + stringTBL.GetString(220094) + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220075);
                        }
                        else
                        {
                            temp += " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220075);
                        }
                    }
                       
                    break;
                case 1:
                    temp += " " + stringTBL.GetString(220074) + " " + stringTBL.GetString(220211) + " " + stringTBL.GetString(220090);
                    break;
                case 2:
                    temp += " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220103) + " " + stringTBL.GetString(220090);
                    break;
            }

            // Run-scoring plays use the run color; all others use the out color.
            m_TextBroadCastSceneManager.SetText(temp, randorm == 0 ? TEXT_COLOR_TYPE.eTCT_OUT : TEXT_COLOR_TYPE.eTCT_RUN);
        }
    }

    /// <summary>
    /// A ground ball first records the batter's out, then resolves the runners with one case for
    /// each of the eight base states. x is the horizontal angle and y the distance, each compared
    /// against per-case thresholds. In the fielder's-choice branches that first out stands for the
    /// runner's: his slot is cleared, the batter goes to first, and no further out is added. The
    /// double-play branches add a second out.
    /// </summary>
    private void OnGroundBallInField(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        batter.AddBatterBat();
        AddOut();

        m_gb++;

		// Third out made on the batter: the runners are left for the half-inning reset.
		if( m_OutCount == 3 )
		{
			if (m_TextBroadCastSceneManager != null)
			{
				BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220090);

				m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
			}
			return;
		}

        // Bases empty: nothing else changes.
        if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner == null && 
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner == null && 
            m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner == null)
        {
            if (m_TextBroadCastSceneManager != null)
            {
                BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220090);
                
                m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
            }

            return;
        }
        else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner != null && 
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner == null && 
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner == null)
        {
            // Bases: first only. A fast batter with a slow runner gives a force at second with the
            // batter safe at first. Otherwise a fast enough runner is safe at second while the
            // batter is out. Failing both, a double play adds a second out.
            if (batter.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_RUNNER_OUT_BATTER_SPEED) &&
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_RUNNER_OUT_RUNNER_SPEED))
            {
                // Init clears the slot before the batter is placed there, so the slot is now
                // charged to the current pitcher.
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher = pitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner = batter;

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220073) + " " + stringTBL.GetString(220104) + " " + stringTBL.GetString(220090);

                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
            else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_BATTER_OUT_RUNNER_SPEED))
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220090) + " " + stringTBL.GetString(220073) + " " + stringTBL.GetString(220102);
                    
                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
            else
            {
                // The extra out is the runner's; the batter's out was counted at the top.
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
                AddOut();
                batter.AddBatterDoublePlay(pitcher);
                m_dp++;

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220096);
  
                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
        }
        else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner == null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner == null)
        {
            // Bases: second only. A fast runner moves to third when the angle is above the
            // minimum; otherwise he holds.
            if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2BASE_ADVANCE_RUNNER_SPEED) &&
                x > m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2BASE_ADVANCE_X_MIN))
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220090) + " " + stringTBL.GetString(220074) + " " + stringTBL.GetString(220102);

                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
            else
            {
                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220090);

                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
        }
        else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner == null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner == null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
        {
            // Bases: third only. A fast runner scores on a ball at a wide enough angle and
            // distance. Otherwise a runner above a second speed threshold, on a deep enough ball
            // whose angle is at most its limit, is out at home and the batter reaches first.
            // Failing both, he holds.
            if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_RUNNER_SPEED) &&
                x >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_X_MIN) &&
                y >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_Y_MIN))
            {
                AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], batter, pitcher);
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                batter.AddBatterBat();
                m_r++;

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220090) + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220075);
                        
                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_RUN);
                }
            }
            else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_RUNNER_OUT_RUNNER_SPEED) &&
                     x <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_BATTER_OUT_X_MIN) &&
                     y >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_BATTER_OUT_Y_MIN))
            {
                // No AddOut is made for this runner; the out counted at the top of the method
                // stands for him.
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner.AddRunningOut();
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();

                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner = batter;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher = pitcher;

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220103) + " " + stringTBL.GetString(220090);
                        
                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
            else
            {
                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220090);

                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
        }
        else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner != null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner == null)
        {
            // Bases: first and second. At an angle at or above the threshold the runner from first
            // is erased; otherwise the runner from second is. Either way a second out is added,
            // and only if the half goes on does the surviving runner move up one base.
            if (x >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_2BASE_2_1_DOUBLE_X_MAX))
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
                AddOut();
                batter.AddBatterDoublePlay(pitcher);
                m_dp++;

                // The second out may end the half; the runner moves up only if it does not.
                if (m_OutCount < 3)
                {
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();

                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220096) + " " + stringTBL.GetString(220074) + " " + stringTBL.GetString(220102);

                        m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                    }
                }
                else
                {
                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220096);

                        m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                    }
                }
            }
            else
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
                AddOut();
                batter.AddBatterDoublePlay(pitcher);
                m_dp++;

                if (m_OutCount < 3)
                {
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
                
                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220096) + " " + stringTBL.GetString(220073) + " " + stringTBL.GetString(220102);
                        
                        m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                    }
                }
                else
                {
                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220096);

                        m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                    }
                }
            }
        }
        else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner != null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner == null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
        {
            // Bases: first and third. At a wide enough angle and distance, the batter and the
            // runner from first make a double play. If outs remain, the runner on third scores
            // with rbiBatter null. Otherwise the runner on third is out, the runner on first takes
            // second, the batter takes first, and only the out from the top is counted.
            if (x >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_3BASE_HOME_OUT_X_MAX) && 
                y >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_3BASE_HOME_OUT_Y_MAX))
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
                AddOut();
                batter.AddBatterDoublePlay(pitcher);
                m_dp++;

                if (m_OutCount < 3)
                {
                    // rbiBatter is null, so this run gives no RBI and cannot set the winning-hit
                    // batter.
                    AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], null, pitcher);
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                    batter.AddBatterBat();
                    m_r++;

                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220096) + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220106);

                        m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_RUN);
                    }
                }
                else
                {
                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220096);

                        m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                    }
                }
            }
            else
            {
                // The runner from third is cleared while the others move up; the out counted at
                // the top stands for him.
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();

                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner = batter;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher = pitcher;

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220090);

                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
        }
        else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner == null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
        {
            // Bases: second and third. A fast runner on third, on a ball whose angle is at most
            // its limit, is out at home; the second-base runner takes third and the batter reaches
            // first. Otherwise, a defender with a weak enough throw on a wide enough angle lets
            // the runner on third score while the other takes third. Failing both, everyone holds.
            AISimulationPlayer defender = GetDefenseTeam().PositionNearPlayer(pos);
            if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_HOME_OUT_SPEED) &&
                x <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_HOME_OUT_X_MAX))
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner.AddRunningOut();
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();

                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner = batter;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher = pitcher;

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220074) + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220103) + " " + stringTBL.GetString(220090);

                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
            else if (defender.CommonThrow() <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_BATTER_OUT_THROW) &&
                     x >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_BATTER_OUT_X_MIN))
            {
                AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], batter, pitcher);
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                batter.AddBatterBat();
                m_r++;

                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher;
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220090) + " " + stringTBL.GetString(220074) + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220102);
                  
                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_RUN);
                }
            }
            else
            {
                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220082) + " " + stringTBL.GetString(220090);

                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
        }
        else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner != null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null &&
                 m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
        {
            // Bases loaded. The first two branches, chosen by the speed of the runner on third and
            // by the angle, are double plays that erase the runner on first or the runner on
            // second. If outs remain, the runner on third scores without an RBI and the remaining
            // runner moves up one base. Otherwise the runner on third is forced out, and if outs
            // remain every runner moves up one base and the batter takes first.
            if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_SPEED) &&
                x >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_X_MIN) &&
                x <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_X_MAX))
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();
                AddOut();
                batter.AddBatterDoublePlay(pitcher);
                m_dp++;

                if (m_OutCount < 3)
                {
                    AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], null, pitcher);
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                    batter.AddBatterBat();
                    m_r++;

                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();

                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220096) + " " + stringTBL.GetString(220094) + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220106);
                           
                        m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_RUN);
                    }
                }
                else
                {
                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220096);

                        m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                    }
                }
            }
            else if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_3_1_DOUBLE_SPEED) &&
                     x <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_3_1_DOUBLE_X_MAX))
            {
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
                AddOut();
                batter.AddBatterDoublePlay(pitcher);
                m_dp++;

                if (m_OutCount < 3)
                {
                    AddPoint(m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER], null, pitcher);
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                    batter.AddBatterBat();
                    m_r++;

                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();

                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220096) + " " + stringTBL.GetString(220105) + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220106);
                            
                        m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_RUN);
                    }
                }
                else
                {
                    if (m_TextBroadCastSceneManager != null)
                    {
                        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220096);

                        m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                    }
                }
            }
            else
            {
                // Third is cleared before the outs check, so after a third out no runner is left
                // there.
                m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Init();
                if (m_OutCount < 3)
                {
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Init();
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_OnBasePitcher = m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Init();

                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_Runner = batter;
                    m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_OnBasePitcher = pitcher;
                }

                if (m_TextBroadCastSceneManager != null)
                {
                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = batter.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220102) + " " + stringTBL.GetString(220095) + " " + stringTBL.GetString(220103) + " " + stringTBL.GetString(220090);
                    
                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_OUT);
                }
            }
        }
    }

    
    /// <summary>
    /// Re-evaluates the defending team's pitcher of record after each out. Nothing happens if the
    /// current pitcher is already the winning pitcher. A starter becomes the winner once his team
    /// leads and he has 15 or more outs today. A reliever with at least one out and a lead becomes
    /// the winner if none is set or the current winner belongs to the other team. Otherwise he
    /// joins the hold list once his outs reach a positive m_HoldConditionOutCount.
    /// </summary>
    public void PitcherStateCheckOutCount()
    {
        int score = 0;
        uint startingUID = 0;
        AISimulationPlayer currPitcher = null;

        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            // score is the defending team's lead; positive means the pitcher's team is ahead.
            score = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score - m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score;
            startingUID = m_Team[(int)TEAM_TYPE.eTM_HOME].m_StartPitcher;
            currPitcher = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher;
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            score = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score - m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score;
            startingUID = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_StartPitcher;
            currPitcher = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher;
        }

        if (m_winPitcher.IsPlayer(currPitcher) == true)
            return;

        // The starter is recognised by comparing his card ID with the team's m_StartPitcher.
        if (startingUID == currPitcher.GetPlayerCardInfo().GetCardID())
        {
            if (score > 0)
            {
                // 15 outs make five full innings.
                if(currPitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 15)
                {
                    m_winPitcher.SetPlayer(currPitcher);
                }
            }
        }
        else
        {
            if (currPitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 1 && score > 0 )
            {
                // No winner yet, or the winner is on the other team after a lead change: the
                // reliever takes the win.
                if (m_winPitcher.m_PlayerUID == 0)
                {
                    m_winPitcher.SetPlayer(currPitcher);
                }
                else if (m_winPitcher.m_TeamUID != currPitcher.GetPlayerCardInfo().GetTeamID())
                {
                    m_winPitcher.SetPlayer(currPitcher);
                }
                else
                {
                    if (currPitcher.m_HoldConditionOutCount > 0 &&
                        currPitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= currPitcher.m_HoldConditionOutCount)
                    {
                        // IsInHold keeps the same pitcher from being listed twice.
                        SimulPlayerInfo holdInfo = IsInHold(currPitcher);
                        if (holdInfo == null)
                        {
                            holdInfo = new SimulPlayerInfo();
                            holdInfo.SetPlayer(currPitcher);
                            m_holdPitcher.Add(holdInfo);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Updates records after each run, from the batting team's side. If the run ties the game, it
    /// clears the win, the loss and the winning hit. The pitcher charged with the run takes a blown
    /// save if he had a hold condition, and both he and the pitcher on the mound leave the hold
    /// list. Otherwise, with the batting team ahead, the charged pitcher is offered as the loser,
    /// the first RBI batter becomes the winning-hit batter, and the batting team's own current
    /// pitcher is checked for the win.
    /// </summary>
    public void PitcherStateCheckScore(AISimulationPlayer runPitcher, AISimulationPlayer rbiBatter, AISimulationPlayer pitcher)
    {
        // A tied score means no team holds a lead, so every win, loss and winning-hit record is
        // reset.
        if (m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score == m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
        {
            m_winPitcher.Clear();
            m_losePitcher.Clear();

            if (runPitcher != null)
            {
                // A blown save is charged only if the charged pitcher had a hold condition.
                if (runPitcher.m_HoldConditionOutCount > 0)
                {
                    runPitcher.AddPitchingBS();
                }

                SimulPlayerInfo info = IsInHold(runPitcher);
                if (info != null)
                {
                    m_holdPitcher.Remove(info);
                }

                info = IsInHold(pitcher);
                if (info != null)
                {
                    m_holdPitcher.Remove(info);
                }
            }

            m_winningHitBatter.Clear();

            return;
        }

        int score = 0;
        uint startingUID = 0;
        AISimulationPlayer currPitcher = null;
        
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            // score is the batting team's lead, and currPitcher is the batting team's own pitcher,
            // who earns the win if his team stays ahead. Example: in the top of the seventh the
            // away team goes ahead 3-2, so score is 1. The home pitcher charged with the run
            // becomes the loser, and the away pitcher is checked for the win.
            score = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score - m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score;
            startingUID = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_StartPitcher;
            currPitcher = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher;
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            score = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score - m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score;
            startingUID = m_Team[(int)TEAM_TYPE.eTM_HOME].m_StartPitcher;
            currPitcher = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher;
        }

        // Whenever the batting team leads, the charged pitcher is offered as the loser;
        // SetLosePitcher keeps an existing loser from the same team.
        if (score > 0)
            SetLosePitcher(runPitcher);

        // The winning-hit batter is set once, by the first batter who drives in a run after the
        // last tie.
        if (m_winningHitBatter.m_PlayerUID == 0 && rbiBatter != null)
        {
            m_winningHitBatter.SetPlayer(rbiBatter);
        }

        if (m_winPitcher.IsPlayer(currPitcher) == true)
            return;

        if (startingUID == currPitcher.GetPlayerCardInfo().GetCardID())
        {
            if (score > 0)
            {
                if (currPitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 15)
                {
                    m_winPitcher.SetPlayer(currPitcher);
                }
            }
        }
        else
        {
            if (currPitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 1 && score > 0 )
            {
                if (m_winPitcher.m_PlayerUID == 0)
                {
                    m_winPitcher.SetPlayer(currPitcher);
                }
                else if (m_winPitcher.m_TeamUID != currPitcher.GetPlayerCardInfo().GetTeamID())
                {
                    m_winPitcher.SetPlayer(currPitcher);
                }
                else
                {
                    if (currPitcher.m_HoldConditionOutCount > 0 &&
                        currPitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= currPitcher.m_HoldConditionOutCount)
                    {
                        SimulPlayerInfo holdInfo = IsInHold(currPitcher);
                        if (holdInfo == null)
                        {
                            holdInfo = new SimulPlayerInfo();
                            holdInfo.SetPlayer(currPitcher);
                            m_holdPitcher.Add(holdInfo);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the losing pitcher when none is set or when the current one belongs to another team, so
    /// a lead change to the other side moves the loss. Null is ignored.
    /// </summary>
    public void SetLosePitcher(AISimulationPlayer runPitcher)
    {
        if (runPitcher == null)
            return;

        if (m_losePitcher.m_PlayerUID == 0)
        {
            m_losePitcher.SetPlayer(runPitcher);
        }
        else if (m_losePitcher.m_TeamUID != runPitcher.GetPlayerCardInfo().GetTeamID())
        {
            m_losePitcher.SetPlayer(runPitcher);
        }
    }

    /// <summary>
    /// Linear search for the hold-list entry of aiPlayer; null when absent.
    /// </summary>
    public SimulPlayerInfo IsInHold(AISimulationPlayer aiPlayer)
    {
        for (int i = 0; i < m_holdPitcher.Count; ++i)
        {
            if (m_holdPitcher[i].IsPlayer(aiPlayer) == true)
            {
                return m_holdPitcher[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Applies a strength adjustment to the defending team's current pitcher and, in text broadcast
    /// mode, reports his stamina.
    /// </summary>
    public void CalcPitcherStrength(PITCHER_ADJ_STRENGTH adjStrength, int pitchCount)
    {
        AISimulationPlayer currPicher = null;
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            currPicher = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher;
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            currPicher = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher;
        }

        currPicher.CalcPitcherStrength(adjStrength, pitchCount);

        if (m_TextBroadCast == true)
        {
            UpdatePitcherStrengthToServer(currPicher);
        }
    }

    /// <summary>
    /// Outs a reliever must record for a hold, from the defending team's lead. It is 1 when the
    /// lead is at most the runners on base plus 2, else 3 for a lead of at most 3, else 9, and 0
    /// when not leading. Examples: a lead of 4 with 2 runners gives 1; a lead of 3 with empty bases
    /// gives 3; a lead of 5 with empty bases gives 9.
    /// </summary>
    public int GetHoldConditionOutCount()
    {
        int score = 0;
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            score = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score - m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score;
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            score = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score - m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score;
        }

        if (score > 0)
        {
            if ((GetRunnerCount() + 2) >= score)
                return 1;

            if (score <= 3)
                return 3;

            return 9;
        }

        return 0;
    }

    /// <summary>
    /// Stores the hold condition on the defending team's current pitcher. With no lead nothing is
    /// written, and the pitcher keeps his earlier value.
    /// </summary>
    public void CheckHoldCondition()
    {
        int outCount = GetHoldConditionOutCount();
        if (outCount > 0)
        {
            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher.m_HoldConditionOutCount = outCount;
            }
            else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher.m_HoldConditionOutCount = outCount;
            }
        } 
    }

    /// <summary>
    /// Considers a pinch hitter from the configured inning on. It fires when a runner is on second
    /// or third, or from the eighth inning when the current batter already has a hit today. A
    /// successful change updates the lineup display, announces the old and new batter, and saves
    /// progress.
    /// </summary>
    private void BatterChange()
    {
        // The first inning for pinch hitting comes from the simulation data.
        if (m_Inning >= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_BATTER_CHANGE_INNING))
        {
            AISimulationPlayer pitcher =null;
            AISimulationPlayer batter =null;
            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                pitcher = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher;
                batter = m_Team[(int)TEAM_TYPE.eTM_AWAY].GetCurrBatter();
            }
            else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                pitcher = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher;
                batter = m_Team[(int)TEAM_TYPE.eTM_HOME].GetCurrBatter();
            }

            bool bReady = false;
            if (m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_Runner != null || m_BaseRunner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_Runner != null)
            {
                bReady = true;
            }
            else if (batter.GetPlayerCardInfo().GetTodayRecord().GetHits() > 0 && m_Inning >= 8)
            {
                bReady = true;
            }

            if (bReady == true)
            {
                // bRightHand is true when the pitcher throws left-handed, and that value is what
                // ChangeBatter receives.
                bool bRightHand = false;
                if (GameRule.IsLeftThrow(pitcher.GetPlayerCardBaseInfo().GetHand()))
                {
                    bRightHand = true;
                }

                if (m_InningType == INNING_TYPE.eIT_TOP)
                {
                    if (m_Team[(int)TEAM_TYPE.eTM_AWAY].ChangeBatter(bRightHand))
                    {
                        if (m_TextBroadCastSceneManager != null)
                        {
                            m_TextBroadCastSceneManager.SetLineup();

                            BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                            string temp = batter.GetPlayerCardBaseInfo().GetName() + " -> " + m_Team[(int)TEAM_TYPE.eTM_AWAY].GetCurrBatter().GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220100);

                            m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_NORMAL);
                        }

                        SaveOnGameData();
                    }
                }
                else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
                {
                    if (m_Team[(int)TEAM_TYPE.eTM_HOME].ChangeBatter(bRightHand))
                    {
                        if (m_TextBroadCastSceneManager != null)
                        {
                            m_TextBroadCastSceneManager.SetLineup();

                            BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                            string temp = batter.GetPlayerCardBaseInfo().GetName() + " -> " + m_Team[(int)TEAM_TYPE.eTM_HOME].GetCurrBatter().GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220100);

                            m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_NORMAL);
                        }

                        SaveOnGameData();
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Decides whether the defending team changes pitchers before the plate appearance. A starter
    /// is replaced only after allowing enough runs or when stamina falls to the threshold; a
    /// starter who meets neither keeps pitching and no other rule is checked. A reliever is judged
    /// the same way, except that the triggers are skipped from the sixth inning with a 1 to 3 run
    /// lead, and from the eleventh. Triggered changes pick a slot by score; otherwise late-inning
    /// specialist slots are tried.
    /// </summary>
    private void PitcherChange()
    { 
        AISimulationPlayer CurrentPitcher = null;
        int score = 0;
        int rand = 0;
        uint startingUID = 0;
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            // score is the defending team's lead.
            score = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score - m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score;
            CurrentPitcher = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher;
            startingUID = m_Team[(int)TEAM_TYPE.eTM_HOME].m_StartPitcher;
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            score = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score - m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score;
            CurrentPitcher = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher;
            startingUID = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_StartPitcher;
        }
        
        bool bStarting = false;
        bool bRelief = false;
        if (CurrentPitcher.GetPlayerCardInfo().GetCardID() == startingUID)
        {
            // Runs allowed today at or above the starter threshold trigger a change.
            if (CurrentPitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) >= m_aiSimulData.GetDataInt(AI_SIMULATION_DATA.eASD_SPITCHER_CHANGE_RUN))
                 bStarting = true;

            // The configured stamina threshold is divided by 100 before the comparison with the
            // stamina rate.
            if (CurrentPitcher.GetPlayerCardInfo().GetCurrentStaminaRate() <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA)/100)
                 bStarting = true;

            // A starter who is neither battered nor tired ends the method here.
            if (bStarting == false)
                  return;
        }
        else
        {
            bool bProcess = true;
            // From the sixth inning, a 1 to 3 run lead, and from the eleventh any score, skips the
            // reliever triggers.
            if (m_Inning >= 6)
            {
                if (score <= 3 && score > 0)
                    bProcess = false;
                else if (m_Inning >= 11)
                    bProcess = false;
            }
            
            if (bProcess == true)
            {
                if (CurrentPitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) >= m_aiSimulData.GetDataInt(AI_SIMULATION_DATA.eASD_RPITCHER_CHANGE_RUN))
                    bRelief = true;

                if (CurrentPitcher.GetPlayerCardInfo().GetCurrentStaminaRate() <= m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA) / 100)
                    bRelief = true;
            }
        }


        if (bRelief == true || bStarting == true)
        {
            if (bRelief == true)
            {
                // Random.Range(0, 4) yields 0 to 3, so a triggered reliever stays in one time in
                // four.
                rand = UnityEngine.Random.Range(0, 4);
                if (rand == 0) return;
            }
            
            // These slots follow the defending lead: WIN for an early lead, a tie in the tenth or
            // a lead over 3; CHASE for being tied to 3 behind; LOSE for being more than 3 behind.
            if (m_Inning <= 5 && score > 0)
            {
                // ChangePitcher returns false when the team cannot fill the slot, so later
                // conditions can still try another slot.
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_WIN))
                    return;
            }

            if (m_Inning == 10 && score == 0)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_WIN))
                    return;
            }

            if (score > 3)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_WIN))
                    return;
            }

            if (score <= 0 && score >= -3)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_CHASE))
                    return;
            }

            if ((score) < -3)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_LOSE))
                    return;
            }
        }

        // Specialist slots are tried when no reliever trigger fired, or after a starter change
        // found no slot. A reliever who triggered but was not replaced skips them.
        if (bRelief == false || bStarting == true)
        {
            if (m_Inning >= 9)
            {
                // The closer enters from the ninth when the outs left in the half are at least the
                // hold-condition outs. Example: a lead of 2 with one runner needs 1 out, so any
                // out count qualifies; with no lead the needed count is 0.
                int outCount = GetHoldConditionOutCount();
                if ((3 - m_OutCount) >= outCount  && CurrentPitcher.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_CLOSER)
                {
                    if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_CLOSER))
                        return;
                }
            }

            // The setup slot covers the eighth with a 1 to 3 run lead and the twelfth when tied;
            // each rule skips a pitcher who already holds that slot.
            if (m_Inning == 8 && score <= 3 && score > 0 && CurrentPitcher.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_SETTUP))
                    return;
            }

            if (m_Inning == 12 && score == 0 && CurrentPitcher.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_SETTUP))
                    return;
            }

            // The WIN_AC slot covers the sixth and seventh with a 1 to 3 run lead and the eleventh
            // when tied.
            if (m_Inning == 6 || m_Inning == 7)
            {
                if (score <= 3 && score > 0 && CurrentPitcher.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_WIN_AC)
                {
                    if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_WIN_AC))
                        return;
                }
            }

            if (m_Inning == 11 && score == 0 && CurrentPitcher.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_WIN_AC)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_WIN_AC))
                    return;
            }
        }
    }

    /// <summary>
    /// Asks the defending team to bring in a pitcher for slot. On success it announces the old and
    /// new pitcher, records the slot on the new pitcher so the rules above do not pick it again,
    /// sets his hold condition from the current lead, and saves progress. Returns false with no
    /// change when the team cannot make the switch.
    /// </summary>
    private bool ChangePitcher(BPLAYER_RP_SLOT slot)
    {
        // The old name must be read before the team switches pitchers.
        string beforePlayer = null;
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            beforePlayer = m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher.GetPlayerCardBaseInfo().GetName();
            if (m_Team[(int)TEAM_TYPE.eTM_HOME].ChangePitcher(slot))
            {
                if (m_TextBroadCastSceneManager != null)
                {
                    m_TextBroadCastSceneManager.SetLineup();

                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = beforePlayer + " -> " + m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220100);
                    
                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_NORMAL);
                }

                m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher.m_ReliefSlot = slot;
                // Runs after the switch, since CheckHoldCondition writes to whoever is now the
                // current pitcher.
                CheckHoldCondition();
                SaveOnGameData();
                return true;
            }
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            beforePlayer = m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher.GetPlayerCardBaseInfo().GetName();
            if (m_Team[(int)TEAM_TYPE.eTM_AWAY].ChangePitcher(slot))
            {
                if (m_TextBroadCastSceneManager != null)
                {
                    m_TextBroadCastSceneManager.SetLineup();

                    BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string temp = beforePlayer + " -> " + m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher.GetPlayerCardBaseInfo().GetName() + " " + stringTBL.GetString(220100);
                    
                    m_TextBroadCastSceneManager.SetText(temp, TEXT_COLOR_TYPE.eTCT_NORMAL);
                }

                m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher.m_ReliefSlot = slot;
                CheckHoldCondition();
                SaveOnGameData();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// UID of the winning pitcher, 0 when none is set.
    /// </summary>
    public uint GetWinPitcher()
    {
        return m_winPitcher.m_PlayerUID;
    }

    public uint GetLosePitcher()
    {
        return m_losePitcher.m_PlayerUID;
    }

    /// <summary>
    /// The save goes to the winning team's pitcher on the mound at the end, but only if he is on
    /// the hold list. A tie or an unlisted pitcher gives 0.
    /// </summary>
    public uint GetSavePitcher()
    {
        if (m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score > m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
        {
            for (int i = 0; i < m_holdPitcher.Count; ++i)
            {
                if (m_holdPitcher[i].m_PlayerUID == m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher.GetPlayerCardInfo().GetCardID())
                {
                    return m_Team[(int)TEAM_TYPE.eTM_HOME].m_Pitcher.GetPlayerCardInfo().GetCardID();
                }
            }
        }
        else if (m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score < m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
        {
            for (int i = 0; i < m_holdPitcher.Count; ++i)
            {
                if (m_holdPitcher[i].m_PlayerUID == m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher.GetPlayerCardInfo().GetCardID())
                {
                    return m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Pitcher.GetPlayerCardInfo().GetCardID();
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Debug drawing in text broadcast mode: the defending team's own gizmos plus a tall yellow box
    /// at the last landing point.
    /// </summary>
    public void OnDrawGizmos()
    {
        if (m_TextBroadCast == true)
        {
            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                m_Team[(int)TEAM_TYPE.eTM_HOME].OnDrawGizmos();
            }
            else if(m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                m_Team[(int)TEAM_TYPE.eTM_AWAY].OnDrawGizmos();
            }

            UnityEngine.Gizmos.color = UnityEngine.Color.yellow;
            UnityEngine.Gizmos.DrawCube(m_BallPos, new Vector3(1, 30, 1));
        }		
    }

    /// <summary>
    /// Sends the pitcher's current league stamina through the scene manager. This happens only in
    /// league mode, with a display attached, for a card with a positive unique ID.
    /// </summary>
    private void UpdatePitcherStrengthToServer(AISimulationPlayer pitcher)
    {
        if (m_TextBroadCast == false)
            return;

        if (m_TextBroadCastSceneManager == null)
            return;

        if ((pitcher.GetPlayerCardInfo().GetUniqueID() > 0) && GlobalData.g_bLeagueMode == true)
        {
            m_TextBroadCastSceneManager.m_SceneManager._NOTIFY_GAME_PITCHER_THROW(pitcher.GetPlayerCardInfo().GetUniqueID(),
                                                                                  pitcher.GetPlayerCardInfo().GetCurrentLeagueStamina());
        }

    }
}
