/*
 * Models one player card during an AI baseball simulation. It derives pitching, batting, running
 * and fielding stats, works out a catch radius around a defence position, spends pitcher stamina,
 * and adds play results to the card's records. SetPlayerCardInfo fills the private card and builds
 * m_pCardBaseInfo, and the stat methods read both, so it must run with a positive card ID before
 * any stat is asked for. Most stats take the same path: GameRule.CalcStat on the base value, then
 * a stamina scaling in league or non-exhibition network play, then an optional own-team buff, then
 * LimitStat into 40..100.
 */
using UnityEngine;

public class AISimulationPlayer {

	/// <summary>
	/// The card that stats are read from and that records and stamina changes are written to. It is
	/// created here, so unlike m_pCardBaseInfo it is never null.
	/// </summary>
	private PlayerCard m_PlayerCard = new PlayerCard();
	/// <summary>
	/// Built only by SetPlayerCardInfo from the card ID and null until then; Init does not clear
	/// it.
	/// </summary>
	private BPlayerCardBaseInfo m_pCardBaseInfo;
	public BPLAYER_RP_SLOT m_ReliefSlot = BPLAYER_RP_SLOT.eBRPS_START;
	public int m_HoldConditionOutCount;

	/// <summary>
	/// Centre of the catch tests in IsCatch and IsBoundCatch and of the gizmo sphere.
	/// </summary>
	public Vector3 m_DefensePosition = new Vector3(0.0f, 0.0f, 0.0f);




	/// <summary>
	/// Resets the card and the per-game fields so the object can be reused; the base info built
	/// earlier is kept.
	/// </summary>
	public void Init() {
		m_PlayerCard.Init();
		m_ReliefSlot = BPLAYER_RP_SLOT.eBRPS_START;
		m_HoldConditionOutCount = 0;
		m_DefensePosition = new Vector3(0.0f, 0.0f, 0.0f);
	}



	public void SetPlayerCardInfo(PlayerCard playerCard, bool bStarting) {
		// A card ID of zero or below leaves this player untouched, including a base info that was
		// never built.
		if (playerCard.GetCardID() > 0) {
			m_PlayerCard.SetCardInfo(playerCard);
			m_PlayerCard.SetLinkRecord(playerCard);

			// The today GAMES record becomes 1 for a starter and 0 otherwise, so a bench player
			// begins the day with 0 games.
			int starting = (bStarting == true) ? 1 : 0;
			m_PlayerCard.SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, starting);


			m_pCardBaseInfo = new BPlayerCardBaseInfo();
			m_pCardBaseInfo.initialize(playerCard.GetCardID());


			// League play and non-exhibition network battles use a separate league stamina pool.
			// Every other mode caps normal stamina at the card's strength, and test mode also
			// refills it. CalcPitcherStrength picks its pool with the same test.
			if (GlobalData.g_bLeagueMode == true || 
				(GlobalData.g_bNetworkBattleMode == true && GlobalData.g_bNetworkExhibition == false)) {
				m_PlayerCard.SetMaxLeagueStamina(m_pCardBaseInfo.GetCommonStrength());
			}
			else {
				m_PlayerCard.SetMaxStamina(m_pCardBaseInfo.GetCommonStrength());

				if (GlobalData.g_bTestMode == true) {
					m_PlayerCard.SetFullStamina();
				}
			}
		}
	}

	public PlayerCard GetPlayerCardInfo() {
		return m_PlayerCard;
	}

	public BPlayerCardBaseInfo GetPlayerCardBaseInfo() {
		return m_pCardBaseInfo;
	}

	public float GetSBThrowStat() {
		// Averages the position stat and throw, e.g. 80 and 60 give 70.
		return (GetPositionStat() + CommonThrow()) / 2.0f;
	}

	public float GetCatchRange() {
		// Blends defence with half weights of position and throw, e.g. defence 80, position 60 and
		// throw 60 give (80 + 30 + 30) / 2 = 70.
		float defStat = (CommonDefence() + (GetPositionStat() / 2.0f) + (CommonThrow() / 2.0f)) / 2.0f;
		float min = 0.0f, max = 0.0f;
		// Mathf.Lerp clamps its t to 0..1, so before the stat bonus is added the range stays
		// between the table's min and max.
		float control = Utility.Rate(40, 100, defStat);
		float range = 0.0f;
		// Positions 7, 8 and 9 read the outfielder entries of the simulation data; every other
		// position reads the infielder entries.
		if (m_PlayerCard.GetCurrGameDefensePosition() == 7 || m_PlayerCard.GetCurrGameDefensePosition() == 8 || m_PlayerCard.GetCurrGameDefensePosition() == 9) {
			min = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_RANGE_MIN);
			max = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_RANGE_MAX);
			range = Mathf.Lerp(min, max, control);
			// The per-stat bonus is added on top of the lerp, e.g. a defStat of 70 with a table
			// value of 0.1 adds 7.
			range += ((float)defStat * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_STAT_PER_RANGE));
		}
		else {
			min = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_INFIELDER_RANGE_MIN);
			max = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_INFIELDER_RANGE_MAX);
			range = Mathf.Lerp(min, max, control);
			range += ((float)defStat * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_INFIELDER_STAT_PER_RANGE));
		}
		return range;
	}

	public bool IsCatch(Vector3 pos) {
		float range = GetCatchRange();
		// Strict less-than: a ball exactly at the range edge is not caught.
		if (Vector3.Distance(m_DefensePosition, pos) < range) return true;
		return false;
	}

	public bool IsBoundCatch(Vector3 pos) {
		float range = GetCatchRange();
		// The extra reach is the catch range times a table percentage, e.g. range 10 with 20 gives
		// 2, so the test radius becomes 12.
		float ex_range = range * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_STAT_PER_RANGE) / 100.0f;
		if (Vector3.Distance(m_DefensePosition, pos) < range + ex_range) return true;
		return false;
	}




	

	/// <summary>
	/// Returns orig plus the team buff only for a card with a nonzero unique ID on the player's own
	/// team, and only while the chosen manager's m_TeamBuffInning is nonzero; otherwise orig comes
	/// back unchanged.
	/// </summary>
	private float GetMyTeamBuffValue(eBUFF_TYPE type, float orig) {
		if (m_PlayerCard.GetUniqueID() != 0 && m_PlayerCard.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID) {
			AISimulationManager manager = null;
			// League mode is tested first, so it wins when both mode flags are set; with neither
			// flag set, the plain simulation manager is used.
			if (GlobalData.g_bLeagueMode) {
				manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
			} else if (GlobalData.g_bNetworkBattleMode) {
				manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager;
			} else {
				manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager;
			}

			if (manager.m_TeamBuffInning != 0) {
				float add = 0.0f;
				// A rate buff adds a percentage of orig, e.g. 70 with a buff of 10 gives 77. A
				// value buff adds a flat amount. Any other add type adds nothing.
				switch (manager.GetMyTeamBuffAddType(type)) {
				case SIMULATION_DATA.eBAT_RATE: {
						float value = manager.GetMyTeamBuffValue(type) / 100.0f;
						add = orig * value;
					}
					break;
				case SIMULATION_DATA.eBAT_VALUE: {
						add = manager.GetMyTeamBuffValue(type);
					}
					break;
				}
				return (orig + add);
			}
		}
		return orig;
	}

	public float PitcherControl() {
		// The base value is already limited to 40..100, but the buff can push it past 100, so the
		// result is limited again.
		float control = PitcherOrigControl();
		control = GetMyTeamBuffValue(eBUFF_TYPE.eBT_PITCHER_CONTROL, control);
		return LimitStat(control);
	}

	public float PitcherOrigControl() {
		// The uniform bonus is asked for with true only when the card has a nonzero unique ID.
		int uniformItemStat = (int)GameRule.GetUniformItemStat(m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_BALL_CONTROL, (m_PlayerCard.GetUniqueID() == 0 ? false : true));
		float control = GameRule.CalcStat((int)m_pCardBaseInfo.GetPitcherControl(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), uniformItemStat, m_PlayerCard.GetGameCondition());
		// The pitcher slot stat acts as a percentage multiplier, e.g. control 90 with a slot stat
		// of 80 gives 72; anything below 40 after that is raised to 40.
		float posControl = (float)m_pCardBaseInfo.GetPitcherPositionStat(m_PlayerCard.GetPitcherSlot()) / 100.0f;
		float statControl = control * posControl;

		return LimitStat(statControl);
	}

	public float PitcherSpeed() {
		float speed = PitcherOrigSpeed();
		speed = GetMyTeamBuffValue(eBUFF_TYPE.eBT_PITCHER_SPEED, speed);
		return LimitStat(speed);
	}

	public float PitcherOrigSpeed() {
		int uniformItemStat = (int)GameRule.GetUniformItemStat(m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_BALL_SPEED, (m_PlayerCard.GetUniqueID() == 0 ? false : true));
		float speed = GameRule.CalcStat((int)m_pCardBaseInfo.GetPitcherSpeed(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), uniformItemStat, m_PlayerCard.GetGameCondition());
		float posSpeed = (float)m_pCardBaseInfo.GetPitcherPositionStat(m_PlayerCard.GetPitcherSlot()) / 100.0f;
		float statSpeed = speed * posSpeed;
		return LimitStat(statSpeed);
	}

	public float PitcherBallPower() {
		// Ball power gets no added status, no uniform bonus and no team buff, only the game
		// condition and the slot multiplier.
		float power = GameRule.CalcStat(m_pCardBaseInfo.GetPitcherBallPower(), 0, 0, m_PlayerCard.GetGameCondition());
		float posPower = (float)m_pCardBaseInfo.GetPitcherPositionStat(m_PlayerCard.GetPitcherSlot()) / 100.0f;
		return LimitStat(power * posPower);
	}

	public float PitcherPitchValue(BPLAYER_PITCH pitch) {
		// The pitch value comes from the card itself rather than the base info, and goes through
		// the same condition, slot multiplier and clamp as ball power.
		float pitchValue = GameRule.CalcStat((int)m_PlayerCard.GetPitcherPitchValue(pitch), 0, 0, m_PlayerCard.GetGameCondition());
		float posValue = (float)m_pCardBaseInfo.GetPitcherPositionStat(m_PlayerCard.GetPitcherSlot()) / 100.0f;
		return LimitStat(pitchValue * posValue);
	}

	public float BatterContactR() {
		float contact = BatterOrigContactR();
		contact = GetMyTeamBuffValue(eBUFF_TYPE.eBT_BATTER_CONTACT, contact);
		return LimitStat(contact);
	}

	public float BatterOrigContactR() {
		int uniformItemStat = (int)GameRule.GetUniformItemStat(m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_R_CONTACT, (m_PlayerCard.GetUniqueID() == 0 ? false : true));
		float contact = GameRule.CalcStat((int)m_pCardBaseInfo.GetBatterContactR(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), uniformItemStat, m_PlayerCard.GetGameCondition());
		// Only in league or non-exhibition network play is contact scaled by the current stamina
		// rate, so stamina changes batting stats only in those modes.
		if (GlobalData.g_bLeagueMode == true ||
			(GlobalData.g_bNetworkBattleMode == true && GlobalData.g_bNetworkExhibition == false)) {
			contact = GameRule.CalcBatterStaminaStat(contact, m_PlayerCard.GetCurrentStaminaRate());
		}
		return LimitStat(contact);
	}

	public float BatterPower() {
		float power = BatterOrigPower();
		power = GetMyTeamBuffValue(eBUFF_TYPE.eBT_BATTER_POWER, power);
		return LimitStat(power);
	}

	public float BatterOrigPower() {
		int uniformItemStat = (int)GameRule.GetUniformItemStat(m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_POWER, (m_PlayerCard.GetUniqueID() == 0 ? false : true));
		float power = GameRule.CalcStat((int)m_pCardBaseInfo.GetBatterPower(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), uniformItemStat, m_PlayerCard.GetGameCondition());
		if (GlobalData.g_bLeagueMode == true ||
			(GlobalData.g_bNetworkBattleMode == true && GlobalData.g_bNetworkExhibition == false)) {
			power = GameRule.CalcBatterStaminaStat(power, m_PlayerCard.GetCurrentStaminaRate());
		}
		return LimitStat(power);
	}

	public float BatterContactL() {
		float contact = BatterOrigContactL();
		// Left and right contact share the same batter contact buff type.
		contact = GetMyTeamBuffValue(eBUFF_TYPE.eBT_BATTER_CONTACT, contact);
		return LimitStat(contact);
	}

	public float BatterOrigContactL() {
		int uniformItemStat = (int)GameRule.GetUniformItemStat(m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_L_CONTACT, (m_PlayerCard.GetUniqueID() == 0 ? false : true));
		float contact = GameRule.CalcStat((int)m_pCardBaseInfo.GetBatterContactL(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), uniformItemStat, m_PlayerCard.GetGameCondition());
		if (GlobalData.g_bLeagueMode == true ||
			(GlobalData.g_bNetworkBattleMode == true && GlobalData.g_bNetworkExhibition == false)) {
			contact = GameRule.CalcBatterStaminaStat(contact, m_PlayerCard.GetCurrentStaminaRate());
		}
		return LimitStat(contact);
	}

	public float CommonSpeed(AIPLAYER_ROLE role) {
		float speed = CommonOrigSpeed(role);
		float buffSpeed = 0.0f;
		// The hitter gets the batter speed buff and the three runner roles get the runner speed
		// buff.
		if (role == AIPLAYER_ROLE.eAPR_HITTER) {
			buffSpeed = GetMyTeamBuffValue(eBUFF_TYPE.eBT_BATTER_SPEED, speed);
		} else if (role == AIPLAYER_ROLE.eAPR_1ST_RUNNER || role == AIPLAYER_ROLE.eAPR_2ST_RUNNER || role == AIPLAYER_ROLE.eAPR_3ST_RUNNER) {
			buffSpeed = GetMyTeamBuffValue(eBUFF_TYPE.eBT_RUNNER_SPEED, speed);
		}
		return LimitStat(buffSpeed);
	}

	public float CommonOrigSpeed(AIPLAYER_ROLE role) {
		float speed = GameRule.CalcStat(m_pCardBaseInfo.GetCommonSpeed(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, m_PlayerCard.GetGameCondition());
		// Pitchers skip the stamina scaling of speed, throw and defence; only non-pitchers' values
		// follow their stamina rate.
		if (m_pCardBaseInfo.IsPitcher() == false) {
			if (GlobalData.g_bLeagueMode == true ||
				(GlobalData.g_bNetworkBattleMode == true && GlobalData.g_bNetworkExhibition == false)) {
				speed = GameRule.CalcBatterStaminaStat(speed, m_PlayerCard.GetCurrentStaminaRate());
			}
		}
		return LimitStat(speed);
	}

	public float CommonThrow() {
		float strow = GameRule.CalcStat(m_pCardBaseInfo.GetCommonThrow(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, m_PlayerCard.GetGameCondition());
		if (m_pCardBaseInfo.IsPitcher() == false) {
			if (GlobalData.g_bLeagueMode == true ||
				(GlobalData.g_bNetworkBattleMode == true && GlobalData.g_bNetworkExhibition == false)) {
				strow = GameRule.CalcBatterStaminaStat(strow, m_PlayerCard.GetCurrentStaminaRate());
			}
		}
		// Throw and defence share the defender buff, which is applied after the stamina scaling.
		strow = GetMyTeamBuffValue(eBUFF_TYPE.eBT_DEFENDER_STAT, strow);
		return LimitStat(strow);
	}

	public float CommonDefence() {
		// Defence passes 0 added status and no uniform bonus, unlike throw.
		float defence = GameRule.CalcStat(m_pCardBaseInfo.GetCommonDefence(), 0, 0, m_PlayerCard.GetGameCondition());
		if (m_pCardBaseInfo.IsPitcher() == false) {
			if (GlobalData.g_bLeagueMode == true ||
				(GlobalData.g_bNetworkBattleMode == true && GlobalData.g_bNetworkExhibition == false)) {
				defence = GameRule.CalcBatterStaminaStat(defence, m_PlayerCard.GetCurrentStaminaRate());
			}
		}
		defence = GetMyTeamBuffValue(eBUFF_TYPE.eBT_DEFENDER_STAT, defence);
		return LimitStat(defence);
	}

	/// <summary>
	/// Clamps to 40..100, e.g. 120 gives 100, 25 gives 40 and 73.5 stays. Because spirits pass
	/// through here, the (x - 40) / 60 rate in CalcPitcherStrength stays between 0 and 1.
	/// </summary>
	private float LimitStat(float inStat) {
		if (inStat > 100.0f) return 100.0f;
		if (inStat < 40.0f) return 40.0f;
		else return inStat;
	}

	public float CommonSpirits() {
		// Spirits use the raw base value with no CalcStat step, then the pitcher spirit buff.
		float spirits = m_pCardBaseInfo.GetCommonSpirits();
		spirits = GetMyTeamBuffValue(eBUFF_TYPE.eBT_PITCHER_SPIRIT, spirits);
		return LimitStat(spirits);
	}

	public float GetStrikeOutStat() {
		// Averages two clamped values, so the result also lies within 40..100.
		return ((PitcherSpeed() + PitcherControl()) / 2.0f);
	}

	public float GetBaseOnBallsStat() {
		return (PitcherControl());
	}

	public float GetPitcherLength() {
		return ((PitcherBallPower() + PitcherControl()) / 2);
	}

	public float GetBatterContact(bool leftPitcher) {
		// A true flag reads the right-side contact and a false flag reads the left-side contact.
		if (leftPitcher) {
			return (BatterContactR());
		}
		else {
			return (BatterContactL());
		}
	}

	public float GetBatterLength(bool leftPitcher) {
		if (leftPitcher) {
			// Returns half the raw base stat for that pitcher hand, with no condition, buff or
			// clamp.
			return (m_pCardBaseInfo.GetBatterStatLP() / 2.0f);
		}
		else {
			return (m_pCardBaseInfo.GetBatterStatRP() / 2.0f);
		}
	}

	public float GetBaseRunningStat() {
		// The first-runner role makes the runner speed buff apply; the product with the table
		// factor is not clamped.
		return (CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_SB_RUN_REVISION));
	}

	public float GetPositionStat() {
		// Reads the card's position stat for its current defensive position, cast to the position
		// enum.
		return m_PlayerCard.GetBatterPositionStat((BPLAYER_DEF_POSITION)m_PlayerCard.GetCurrGameDefensePosition());
	}

	/// <summary>
	/// Works out the stamina cost of one pitching event and takes it from the league or normal
	/// pool, whichever SetPlayerCardInfo chose for this mode.
	/// </summary>
	public void CalcPitcherStrength(PITCHER_ADJ_STRENGTH adjStrength, int pitchCount) {
		float dec = 0.0f;
		switch (adjStrength) {
		case PITCHER_ADJ_STRENGTH.ePAS_THROW:
			{
				// Spirits of 40..100 map to a rate of 0..1, e.g. 70 gives 0.5, the midpoint
				// between the 40 and 100 table entries.
				float rate = ((float)CommonSpirits() - 40.0f) / 60.0f;
				float thr100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_THROW_100);
				float thr40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_THROW_40);
				float diff = Mathf.Lerp(thr40, thr100, rate);
				// Only this case scales by pitchCount, e.g. a per-pitch cost of 0.5 over 4 pitches
				// costs 2; the other cases ignore pitchCount.
				dec = diff * pitchCount;
			}
			break;
		case PITCHER_ADJ_STRENGTH.ePAS_HIT:
			{
				float rate = ((float)CommonSpirits() - 40.0f) / 60.0f;
				float hit100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HIT_100);
				float hit40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HIT_40);
				float diff = Mathf.Lerp(hit40, hit100, rate);
				dec = diff;
			}
			break;
		case PITCHER_ADJ_STRENGTH.ePAS_HOMERUN:
			{
				float rate = ((float)CommonSpirits() - 40.0f) / 60.0f;
				float hr100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HOMERUN_100);
				float hr40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HOMERUN_40);
				float diff = Mathf.Lerp(hr40, hr100, rate);
				dec = diff;
			}
			break;
		case PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD:
			{
				// Holding a runner costs a fixed table amount, whatever the spirits.
				dec = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_CHECK_STRENGTHMINUS);
			}
			break;
		case PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW:
			{
				float rate = ((float)CommonSpirits() - 40.0f) / 60.0f;
				float thr100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_100);
				float thr40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_40);
				float diff = Mathf.Lerp(thr40, thr100, rate);
				dec = diff;
			}
			break;
		}
		// An adjustment type with no case leaves dec at 0.
		if (GlobalData.g_bLeagueMode == true ||
			(GlobalData.g_bNetworkBattleMode == true && GlobalData.g_bNetworkExhibition == false)) {
			m_PlayerCard.DecLeagueStamina(dec);
		}
		else {
			m_PlayerCard.DecStamina(dec);
		}
	}





	/// <summary>
	/// Each record method adds one to the total, today and month tallies together. Strikeouts,
	/// walks and hits first count a bat through AddBatterBat, so BATS here includes walks.
	/// </summary>
	public void AddBatterSO() {
		AddBatterBat();
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.STRIKEOUTS, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.STRIKEOUTS, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.STRIKEOUTS, 1);
	}

	public void AddPitcherSO() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.P_STRIKEOUTS, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_STRIKEOUTS, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.P_STRIKEOUTS, 1);
	}

	public void AddBatterBat() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.BATS, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.BATS, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.BATS, 1);
	}

	public void AddPitcherOut() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.OUTS, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.OUTS, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.OUTS, 1);
	}

	public void AddBatterBB() {
		AddBatterBat();
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.BALLS, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.BALLS, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.BALLS, 1);
	}

	public void AddPitcherBB() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.P_BALLS, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_BALLS, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.P_BALLS, 1);
	}

	/// <summary>
	/// Awarded at most once per day: it needs at least one single, double, triple and homer today,
	/// and the first guard stops a repeat if more hits follow.
	/// </summary>
	private void AddBatterCyclingHit() {
		if (m_PlayerCard.GetTodayRecordValue(PLAYERCARD_RECORD.B_CYCLINGHIT) > 0) return;
		if (m_PlayerCard.GetTodayRecordValue(PLAYERCARD_RECORD.HIT1) < 1) return;
		if (m_PlayerCard.GetTodayRecordValue(PLAYERCARD_RECORD.HIT2) < 1) return;
		if (m_PlayerCard.GetTodayRecordValue(PLAYERCARD_RECORD.HIT3) < 1) return;
		if (m_PlayerCard.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN) < 1) return;
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.B_CYCLINGHIT, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.B_CYCLINGHIT, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.B_CYCLINGHIT, 1);
	}

	/// <summary>
	/// Touches only the total record and is added at most once. Both homers and steals call it,
	/// since either can complete the pair of 30s.
	/// </summary>
	private void AddBatter3030Club() {
		if (m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.B_3030CLUB) > 0) return;
		if (m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) < 30) return;
		if (m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS) < 30) return;
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.B_3030CLUB, 1);
	}

	public void AddBatter1B() {
		AddBatterBat();
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.HIT1, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HIT1, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.HIT1, 1);
		// Checked after the hit is added, so the hit that completes the set counts.
		AddBatterCyclingHit();
	}

	public void AddBatter2B() {
		AddBatterBat();
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.HIT2, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HIT2, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.HIT2, 1);
		AddBatterCyclingHit();
	}

	public void AddBatter3B() {
		AddBatterBat();
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.HIT3, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HIT3, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.HIT3, 1);
		AddBatterCyclingHit();
	}

	public void AddBatterHR() {
		AddBatterBat();
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.HOMERUN, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HOMERUN, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.HOMERUN, 1);
		AddBatterCyclingHit();
		AddBatter3030Club();
	}

	public void AddPitcherHit() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.P_HITS, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_HITS, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.P_HITS, 1);
	}

	public void AddPitcherHR() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.P_HOMERUN, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_HOMERUN, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.P_HOMERUN, 1);
	}

	public void AddBatterR() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.RUNS, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.RUNS, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.RUNS, 1);
	}

	public void AddPitcherR() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.P_RUNS, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_RUNS, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.P_RUNS, 1);
	}

	public void AddBatterTrySB() {

		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.STEAL_TRY, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.STEAL_TRY, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.STEAL_TRY, 1);
	}

	public void AddRunningOut() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.RUNNING_OUT, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.RUNNING_OUT, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.RUNNING_OUT, 1);
	}

	public void AddBatterSB() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.STEAL_SUCCESS, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.STEAL_SUCCESS, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.STEAL_SUCCESS, 1);
		AddBatter3030Club();
	}

	public void AddBatterRBI() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.RBI, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.RBI, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.RBI, 1);
	}

	public void AddBatterSFly() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.SACRIFICE_FLY, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.SACRIFICE_FLY, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.SACRIFICE_FLY, 1);
	}

	public void AddBatterSBunt() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.SACRIFICE_HIT, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.SACRIFICE_HIT, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.SACRIFICE_HIT, 1);
	}

	public void AddBatterDoublePlay(AISimulationPlayer pitcher) {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.DOUBLE_PLAY, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.DOUBLE_PLAY, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.DOUBLE_PLAY, 1);
		// The mission entry is added only when the pitcher's card has a unique ID above 0.
		if (pitcher.GetPlayerCardInfo().GetUniqueID() > 0) {
			GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_DOUBLE_PLAY, false);
		}
	}

	public void AddPitchingCount() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.PITCHCOUNT, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.PITCHCOUNT, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.PITCHCOUNT, 1);
	}

	public void AddPitchingBS() {
		m_PlayerCard.AddTotalRecord(PLAYERCARD_RECORD.BLOWN, 1);
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.BLOWN, 1);
		m_PlayerCard.AddMonthRecord(PLAYERCARD_RECORD.BLOWN, 1);
	}

	public void OnDrawGizmos() {
		// Draws the current catch radius as a red sphere around the defence position.
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(m_DefensePosition, GetCatchRange());
	}
}
