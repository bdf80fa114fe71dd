/*
 * Holds one player card's identity, lineup slot, condition, stamina, enchant and experience
 * counts, stat bonuses and game records. It picks which of its paired copies to use from the
 * global mode flags in GlobalData. Condition, stamina and today's record each exist twice: one set
 * for league or network play and an Ex set for other modes, and the getters and adders route to
 * one or the other. SetCardInfo copies plain values but shares the position, condition and stamina
 * objects with the source card, while Clear gives this card fresh ones. The rated stat getters
 * look up base values by card ID and apply the deck bonus with fixed floors and a cap of 100.
 */
using UnityEngine;

public class PlayerCard
{
	
	private uint	m_UniqueID;	// ユニークID
	
	private uint 	m_CardID;		// 選手カードID
	
	private uint 	m_PlayerID;	// 選手ID
	
	private uint 	m_TeamID;		// 所属チームID
	
	/// <summary>
	/// Starts at -1 until Init or SetCardType sets it; neither reset method changes it afterwards.
	/// </summary>
	private int 	m_CardType = -1;		// カード種別
	
	private int     m_BattingOrder;	// 打順
	
	/// <summary>
	/// Starts at -1, and both Init() and Clear() put it back to -1.
	/// </summary>
	private int 	m_Position = -1;		// 守備位置
	
	private BPLAYER_SUB_POSITION m_PitcherSlot= BPLAYER_SUB_POSITION.eBPDP_NONE;		//編成時の投手スロット位置

	private PlayerPosition 	m_CurrGamePosition = new PlayerPosition();		// 現在の守備位置
	
	private PlayerCondition 	m_Condition = new PlayerCondition();			// 調子
	
	private PlayerCondition 	m_ExCondition = new PlayerCondition();		// 調子(LMでパワカして借りてきた子専用)
	
	private PlayerStamina 	m_LeagueStamina = new PlayerStamina();				// LM又はネットワークで使用するスタミナ
	
	private PlayerStamina 	m_ExStamina = new PlayerStamina();				// 交流試合、サバイバル、チャレンジで使用するスタミナ
	
	private int 	m_CurrentEnchant;	// 現在の強化回数
	
	private int 	m_AccruedEnchant;	// それまでの累積強化回数
	
	private float 	m_CurrentExp;		// チーム経験値
	
	private float 	m_MaxExp;			// 最大チーム経験値
	
	/// <summary>
	/// Ten slots indexed by (int)PLAYERCARD_ADD_STAT. Every loop in the class assumes exactly 10,
	/// and an enum value outside 0–9 throws IndexOutOfRangeException.
	/// </summary>
	private int[] m_AddStatus							// 能力加算情報
		= new int[10];
	private int[] m_TeamDeckAddStatus				// 編成のキャプテンスキル能力加算情報
		= new int[10];
	/// <summary>
	/// Used only by GetBatterPosValue and GetBatterPositionStat; zero makes them return the base
	/// value unchanged.
	/// </summary>
	private int	m_PositionStatAddValue;				// 編成の守備固めによる加算値
	/// <summary>
	/// Used only by GetPitcherPitchValue; zero makes it return the base value unchanged.
	/// </summary>
	private int m_PitchStatAddValue;					// 編成の投手力UPによる加算値

	private int 	m_CurrentThrowCount;		// 現在の球数	
	
	private PlayerRecord	m_TotalRecord = new PlayerRecord();		// 累計記録
	
	private PlayerRecord	m_TodayRecord = new PlayerRecord();		// LMで使用する今日の記録
	
	private PlayerRecord	m_MonthRecord = new PlayerRecord();		// 月間記録
	
	private PlayerRecord	m_ExTodayRecord = new PlayerRecord();		// 今日の記録
	
	public PlayerCard()
	{
		
	}
	
	
	// 新規登録
	public void				Init(
		uint UID,	 // ユニークID
		uint cardID,			// 選手カードID
		uint playerID,		// 選手ID
		uint teamID,			// 所属チームID
		int cardType,			// カード種別
		int battingOrder,		// 打順
		int position,			// 守備位置
		int condition,		// 調子
		int stamina,			// スタミナ
		float maxExp			// 最大チーム経験値
		)
	{
		// Sets identity and starting values only. Enchant counts, current experience, bonuses and
		// records keep whatever they held, so a reused card needs Init() or Clear() first.
		m_UniqueID = UID;
		m_CardID = cardID;
		m_PlayerID = playerID;
		m_TeamID = teamID;
		
		m_CardType = cardType;
		m_BattingOrder = battingOrder;
		m_Position = position;
		// The in-game position starts equal to the lineup position, and SetCurrGameDefensePosition
		// later changes only the in-game copy.
		m_CurrGamePosition.m_Position = position;
		
		// Current and previous values start equal, so an immediate ReturnConditionStamina changes
		// nothing.
		m_Condition.m_Currnt = condition;
		m_Condition.m_Before = condition;
		
		// Both stamina pools get the same max, current and previous value.
		m_LeagueStamina.m_max = stamina;
		m_LeagueStamina.m_Current = stamina;
		m_LeagueStamina.m_Before = stamina;
		m_ExStamina.m_max = stamina;
		m_ExStamina.m_Current = stamina;
		m_ExStamina.m_Before = stamina;
		
		m_MaxExp = maxExp;
	}
	
	// リセット
	public void				Init()
	{
		// Zeroes plain values and both bonus arrays in place. It keeps the existing position,
		// condition, stamina and record objects with their contents, and leaves card type, pitcher
		// slot and the two deck add values unchanged.
		m_UniqueID = 0;
		m_CardID = 0;
		m_PlayerID = 0;
		m_TeamID = 0;
		
		m_BattingOrder = 0;
		m_Position = -1;
		
		m_CurrentEnchant = 0;
		m_AccruedEnchant = 0;
		
		m_CurrentExp = 0;
		m_MaxExp = 0;
		
		m_CurrentThrowCount = 0;
		
		for(int i = 0; i < 10; i++)
		{
			m_AddStatus[i] = 0;
			m_TeamDeckAddStatus[i] = 0;
		}
	}
	
	// リセット
	public void				Clear()
	{
		m_UniqueID = 0;
		m_CardID = 0;
		m_PlayerID = 0;
		m_TeamID = 0;
		
		m_BattingOrder = 0;
		m_Position = -1;
		
		m_CurrentEnchant = 0;
		m_AccruedEnchant = 0;
		
		m_CurrentExp = 0;
		m_MaxExp = 0;
		
		m_CurrentThrowCount = 0;
		
		// New objects replace these instead of being reset in place. This detaches this card from
		// any card it shares them with through SetCardInfo, and that card keeps the old values.
		// m_ExCondition, card type, pitcher slot, deck add values and records are left as they
		// are.
		if(m_CurrGamePosition != null)
		{
			m_CurrGamePosition = null;
			m_CurrGamePosition = new PlayerPosition();
		}
		if(m_Condition != null)
		{
			m_Condition = null;
			m_Condition = new PlayerCondition();
		}
		if(m_LeagueStamina != null)
		{
			m_LeagueStamina = null;
			m_LeagueStamina = new PlayerStamina();
		}
		if(m_ExStamina != null)
		{
			m_ExStamina = null;
			m_ExStamina = new PlayerStamina();
		}
		
		for(int i = 0; i < 10; i++)
		{
			m_AddStatus[i] = 0;
			m_TeamDeckAddStatus[i] = 0;
		}
	}
	
	// 編成のキャプテンスキル加算データクリア
	public void				ClearTeamDeckAddStatus()
	{
		// Unlike ReSetTeamDeckAddStatus, this keeps the position and pitch add values.
		for(int i = 0; i < 10; i++)
		{
			m_TeamDeckAddStatus[i] = 0;
		}
	}
	
	// 記録クリア
	public void				ClearRecord()
	{
		// Resets all four record sets, both today sets included, whatever the mode flags say.
		m_TotalRecord.Init();
		m_TodayRecord.Init();
		m_MonthRecord.Init();
		m_ExTodayRecord.Init();
	}
	
	// 今日の記録クリア
	public void				ClearTodayRecord()
	{
		m_TodayRecord.Init();
	}
	
	// 交流試合の今日の記録クリア
	public void				ClearExTodayRecord()
	{
		m_ExTodayRecord.Init();
	}
	
	public void				SetCardInfo(PlayerCard card)
	{
		// Plain values and the two bonus arrays are copied element by element, so later changes to
		// either card's arrays stay separate.
		m_UniqueID = card.GetUniqueID();
		m_CardID = card.GetCardID();
		m_PlayerID = card.GetPlayerID();
		m_TeamID = card.GetTeamID();
		m_CardType = card.GetCardType();
		m_BattingOrder = card.GetBattingOrder();
		m_Position = card.GetDefensePosition();
		m_PitcherSlot = card.GetPitcherSlot();
		m_CurrentEnchant = card.GetCurrentEnchant();
		m_AccruedEnchant = card.GetAccrueEnchant();
		m_CurrentExp = card.GetCurrentExp();
		m_MaxExp = card.GetMaxExp();
		m_CurrentThrowCount = card.GetCurrentThrowCount();
		// These are reference assignments, so both cards now use the same position, condition and
		// stamina objects, and a change made through either card is seen by both.
		m_CurrGamePosition = card.m_CurrGamePosition;
		
		m_Condition = card.m_Condition;
		m_ExCondition = card.m_ExCondition;
		
		m_LeagueStamina = card.m_LeagueStamina;
		m_ExStamina = card.m_ExStamina;
		
		for(int i = 0; i < 10; i++)
		{
			// The loop index is cast to the enum so the source card's getter can be reused.
			m_AddStatus[i] = card.GetAddStatus((PLAYERCARD_ADD_STAT)i);
		}
		for(int i = 0; i < 10; i++)
		{
			m_TeamDeckAddStatus[i] = card.GetTeamDeckAddStatus((PLAYERCARD_ADD_STAT)i);
		}
		m_PositionStatAddValue = card.GetPositionStatAddValue();
		m_PitchStatAddValue = card.GetPitchStatAddValue();
	}
	
	public void				SetLinkRecord(PlayerCard card)
	{
		// Records are not taken by SetCardInfo, so callers do this as a separate step to give this
		// card the source card's record objects.
		m_TotalRecord = card.m_TotalRecord;
		m_TodayRecord = card.m_TodayRecord;
		m_MonthRecord = card.m_MonthRecord;
		m_ExTodayRecord = card.m_ExTodayRecord;
	}
	
	// ユニークIDのセット
	public void				SetUniqueID(uint id)
	{
		m_UniqueID = id;
	}
	// ユニークIDの取得
	public uint				GetUniqueID()
	{
		return m_UniqueID;
	}
	
	// 選手カードIDのセット
	public void				SetCardID(uint ID)
	{
		m_CardID = ID;
	}
	// 選手カードIDの取得
	public uint				GetCardID()
	{
		return m_CardID;
	}
	
	// 選手IDのセット
	public void				SetPlayerID(uint ID)
	{
		m_PlayerID = ID;
	}
	// 選手IDの取得
	public uint				GetPlayerID()
	{
		return m_PlayerID;
	}
	
	// チームIDのセット
	public void				SetTeamID(uint ID)
	{
		m_TeamID = ID;
	}
	// チームIDの取得
	public uint				GetTeamID()
	{
		return m_TeamID;
	}
	
	// カード種類のセット
	public void				SetCardType(int type)
	{
		m_CardType = type;
	}
	// カード種類の取得
	public int				GetCardType()
	{
		return m_CardType;
	}
	
	// 打順のセット
	public void				SetBattingOrder(int num)
	{
		m_BattingOrder = num;
	}
	// 打順の取得
	public int				GetBattingOrder()
	{
		return m_BattingOrder;
	}
	
	// PitcherSlotのセット
	public void				SetPitcherSlot( BPLAYER_SUB_POSITION PitcherSlot )
	{
		m_PitcherSlot = PitcherSlot;
	}

	public BPLAYER_SUB_POSITION GetPitcherSlot()
	{
		return m_PitcherSlot;
	}

	// 守備位置のセット
	public void				SetDefensePosition(int position)
	{
		m_Position = position;
	}
	// 守備位置の取得
	public int				GetDefensePosition()
	{
		return m_Position;
	}
	
	// 試合用の守備位置のセット
	public void				SetCurrGameDefensePosition(int position)
	{
		m_CurrGamePosition.m_Position = position;
	}
	// 試合用の守備位置の取得
	public int				GetCurrGameDefensePosition()
	{
		return m_CurrGamePosition.m_Position;
	}
	
	// 調子のセット
	public void				SetCondition(int condition)
	{
		m_Condition.m_Currnt = condition;
	}
	// 調子の取得
	public int				GetCondition()
	{
		return m_Condition.m_Currnt;
	}
	// 調子のセット(前回の値)
	public void				SetBeforeCondition(int condition)
	{
		m_Condition.m_Before = condition;
	}
	// 調子の取得(前回の値)
	public int				GetBeforeCondition()
	{
		return m_Condition.m_Before;
	}
	// 調子のセット(交流、サバイバル、チャレンジ、伝令用)
	public void				SetExCondition(int condition)
	{
		m_ExCondition.m_Currnt = condition;
	}
	// 調子の取得(交流、サバイバル、チャレンジ、伝令用)
	public int				GetExCondition()
	{
		return m_ExCondition.m_Currnt;
	}
	// 試合用の調子の取得
	public int				GetGameCondition()
	{
		// For example, with league mode off and network battle on, this returns the main condition
		// rather than the Ex one.
		if(GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
		{
			return m_Condition.m_Currnt;
		}
		return m_ExCondition.m_Currnt;
	}

	// 現在の強化回数を加算
	public void				AddCurrentEnchant()
	{
		m_CurrentEnchant++;
	}

	// 現在の強化回数を減らす
	public void				DecCurrentEnchant()
	{
		m_CurrentEnchant--;
	}
	
	// 現在の強化回数のセット
	public void				SetCurrentEnchant(int enchant)
	{
		m_CurrentEnchant = enchant;
	}
	// 現在の強化回数の取得
	public int				GetCurrentEnchant()
	{
		return m_CurrentEnchant;
	}

	// 累積強化回数のセット
	public void				SetAccrueEnchant(int value)
	{
		m_AccruedEnchant = value;
	}
	// 累積強化回数の取得
	public int				GetAccrueEnchant()
	{
		return m_AccruedEnchant;
	}
	
	// 現在のチーム経験値値を加算
	public void				AddExp(float exp)
	{
		m_CurrentExp += exp;
	}
	// 現在のチーム経験値のセット
	public void				SetCurrentExp(float exp)
	{
		m_CurrentExp = exp;
	}
	// 現在のチーム経験値の取得
	public float				GetCurrentExp()
	{
		return m_CurrentExp;
	}

	// 最大チーム経験値のセット
	public void				SetMaxExp(float exp)
	{
		m_MaxExp = exp;
	}
	// 最大チーム経験値の取得
	public float				GetMaxExp()
	{
		return m_MaxExp;
	}
	
	public float				GetCurrentExpRate()
	{
		// Not capped at 1, since AddExp does not clamp. With m_MaxExp at 0, the float division
		// gives infinity or NaN rather than throwing.
		return m_CurrentExp / m_MaxExp;
	}
	
	// スタミナを回復
	public void				AddStamina(float value)
	{
		// The Ex stamina methods ignore the mode flags, even though GetMaxStamina and
		// GetCurrentStaminaRate read the league pool in league mode. For example, max 100, current
		// 90, AddStamina(20) leaves 100.
		m_ExStamina.m_Current += value;
		if(m_ExStamina.m_Current > m_ExStamina.m_max)
		{
			m_ExStamina.m_Current = m_ExStamina.m_max;
		}
	}
	
	// スタミナを減らす
	public void				DecStamina(float value)
	{
		// Floors at 0: current 10 minus 25 leaves 0.
		m_ExStamina.m_Current -= value;
		if(m_ExStamina.m_Current < 0.0f)
		{
			m_ExStamina.m_Current = 0;
		}
	}
	
	// スタミナのセット
	public void				SetStamina(float stamina)
	{
		// No clamp here, so values above max or below 0 are kept as given.
		m_ExStamina.m_Current = stamina;
	}
	
	// スタミナのフルセット
	public void				SetFullStamina()
	{
		m_ExStamina.m_Current = m_ExStamina.m_max;
	}
	
	// スタミナの取得
	public float				GetCurrentStamina()
	{
		return m_ExStamina.m_Current;
	}

	// スタミナの上限値のセット
	public void				SetMaxStamina(float stamina)
	{
		m_ExStamina.m_max = stamina;
	}
	// スタミナの上限値の取得
	public float				GetMaxStamina()
	{
		// The league pool is used in league mode, or in network battle mode when the exhibition
		// flag is off; every other case reads the Ex pool.
		if(GlobalData.g_bLeagueMode || (GlobalData.g_bNetworkBattleMode && !GlobalData.g_bNetworkExhibition))
		{
			return m_LeagueStamina.m_max;
		}
		return m_ExStamina.m_max;
	}
	
	// スタミナの割合の取得
	public float				GetCurrentStaminaRate()
	{
		if(GlobalData.g_bLeagueMode || (GlobalData.g_bNetworkBattleMode && !GlobalData.g_bNetworkExhibition))
		{
			// Same pool choice as GetMaxStamina; a max of 0 gives infinity or NaN.
			return m_LeagueStamina.m_Current / m_LeagueStamina.m_max;
		}
		return m_ExStamina.m_Current / m_ExStamina.m_max;
	}
	// リーグスタミナの割合の取得
	public float			GetLeagueStaminaRate()
	{
		return m_LeagueStamina.m_Current / m_LeagueStamina.m_max;
	}
	
	// リーグスタミナを回復
	public void				AddLeagueStamina(float value)
	{
		m_LeagueStamina.m_Current += value;
		if(m_LeagueStamina.m_Current > m_LeagueStamina.m_max)
		{
			m_LeagueStamina.m_Current = m_LeagueStamina.m_max;
		}
	}
	
	// リーグスタミナを減らす
	public void				DecLeagueStamina(float value)
	{
		// Floors at 0 like DecStamina, but on the league pool.
		m_LeagueStamina.m_Current -= value;
		if(m_LeagueStamina.m_Current < 0.0f)
		{
			m_LeagueStamina.m_Current = 0;
		}
	}
	
	// リーグスタミナのセット
	public void				SetLeagueStamina(float stamina)
	{
		// No clamp against m_max, unlike AddLeagueStamina.
		m_LeagueStamina.m_Current = stamina;
	}
	// リーグスタミナのフルセット
	public void				SetLeagueFullStamina()
	{
		m_LeagueStamina.m_Current = m_LeagueStamina.m_max;
	}
	// リーグスタミナの取得
	public float				GetCurrentLeagueStamina()
	{
		return m_LeagueStamina.m_Current;
	}
	// リーグ前回のスタミナのセット
	public void			SetLeagueBeforeStamina(float stamina)
	{
		m_LeagueStamina.m_Before = stamina;
	}
	// リーグ前回のスタミナの取得
	public float			 GetCurrentLeagueBeforeStamina()
	{
		return m_LeagueStamina.m_Before;
	}
	
	// リーグスタミナの上限値のセット
	public void				SetMaxLeagueStamina(float stamina)
	{
		m_LeagueStamina.m_max = stamina;
	}
	
	// 現在の球数を加算
	public void				AddCurrentThrowCount()
	{
		m_CurrentThrowCount++;
	}
	// 現在の球数のセット
	public void				SetCurrentThrowCount(int count)
	{
		m_CurrentThrowCount = count;
	}
	// 現在の球数の取得
	public int				GetCurrentThrowCount()
	{
		return m_CurrentThrowCount;
	}
	
	// 能力加算情報の加算
	public void				AddStatus(PLAYERCARD_ADD_STAT type, int value)
	{
		// Accumulates onto the existing bonus; SetAddStatus overwrites it instead.
		m_AddStatus[(int)type] += value;
	}
	
	// 能力加算情報の取得
	public int				GetAddStatus(PLAYERCARD_ADD_STAT type)
	{
		return m_AddStatus[(int)type];
	}
	
	// 能力加算情報のセット
	public void				SetAddStatus(PLAYERCARD_ADD_STAT type, int value)
	{
		m_AddStatus[(int)type] = value;
	}
	
	// 編成のキャプテンスキル能力加算情報のリセット
	public void				ReSetTeamDeckAddStatus()
	{
		// Also zeroes the position and pitch add values, which ClearTeamDeckAddStatus keeps.
		for(int i = 0; i < 10; i++)
		{
			m_TeamDeckAddStatus[i] = 0;
		}
		m_PositionStatAddValue = 0;
		m_PitchStatAddValue = 0;
	}
	
	// 編成のキャプテンスキル能力加算情報のセット
	public void				SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT type, int value)
	{
		m_TeamDeckAddStatus[(int)type] = value;
	}
	
	// 編成のキャプテンスキル能力加算情報の取得
	public int				GetTeamDeckAddStatus(PLAYERCARD_ADD_STAT type)
	{
		return m_TeamDeckAddStatus[(int)type];
	}
	
	// すべての加算情報を加算して戻す
	public int				GetTotalAddStatus(PLAYERCARD_ADD_STAT type)
	{
		// For example, an own bonus of 3 and a captain bonus of 2 return 5. The position and pitch
		// add values are not included.
		return (m_AddStatus[(int)type] + m_TeamDeckAddStatus[(int)type]);
	}
	
	// 累計記録を加算
	public void				AddTotalRecord(PLAYERCARD_RECORD type, int value)
	{
		// Total records are not accumulated in network battle mode. The 3030 mission is reported
		// only when the unique ID is non-zero, and both reset methods set it to 0.
		if(!GlobalData.g_bNetworkBattleMode)
		{
			m_TotalRecord.m_Record[(int)type] += value;
			
			if((m_UniqueID > 0) && (type == PLAYERCARD_RECORD.B_3030CLUB))		// 3030記録
			{
				GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_3030CLUB, true);
			}
		}
	}
	// 今日の記録を加算
	public void				AddTodayRecord(PLAYERCARD_RECORD type, int value)
	{
		// Adds to the league today record in league mode and to the Ex one otherwise. A non-zero
		// unique ID reports to the mission manager in any mode, network battle included.
		if(!GlobalData.g_bLeagueMode)
		{
			m_ExTodayRecord.m_Record[(int)type] += value;
		} else {
			m_TodayRecord.m_Record[(int)type] += value;
		}
		if(m_UniqueID > 0)
		{
			GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(type);
		}
	}
	// 月間記録を加算
	public void				AddMonthRecord(PLAYERCARD_RECORD type, int value)
	{
		// Skipped in network battle mode, matching AddTotalRecord.
		if(!GlobalData.g_bNetworkBattleMode)
		{
			m_MonthRecord.m_Record[(int)type] += value;
		}
	}
	
	// 累計記録を取得
	public int				GetTotalRecordValue(PLAYERCARD_RECORD type)
	{
		return m_TotalRecord.m_Record[(int)type];
	}
	// 今日の記録を取得
	public int				GetTodayRecordValue(PLAYERCARD_RECORD type)
	{
		// Reads the same today record that AddTodayRecord writes for the current mode.
		if(!GlobalData.g_bLeagueMode)
		{
			return m_ExTodayRecord.m_Record[(int)type];
		}
		return m_TodayRecord.m_Record[(int)type];
	}
	// 月間記録を取得
	public int				GetMonthRecordValue(PLAYERCARD_RECORD type)
	{
		return m_MonthRecord.m_Record[(int)type];
	}
	
	// 累計記録を設定
	public void				SetTotalRecordValue(PLAYERCARD_RECORD type, int value)
	{
		m_TotalRecord.m_Record[(int)type] = value;
	}
	// 今日の記録を設定
	public void				SetTodayRecordValue(PLAYERCARD_RECORD type, int value)
	{
		if(!GlobalData.g_bLeagueMode)
		{
			m_ExTodayRecord.m_Record[(int)type] = value;
		} else {
			m_TodayRecord.m_Record[(int)type] = value;
		}
	}
	// 月間記録を設定
	public void				SetMonthRecordValue(PLAYERCARD_RECORD type, int value)
	{
		m_MonthRecord.m_Record[(int)type] = value;
	}
	
	// 累計記録を取得
	public PlayerRecord			GetTotalRecord()
	{
		return m_TotalRecord;
	}
	// 今日の記録を取得
	public PlayerRecord			GetTodayRecord()
	{
		if(!GlobalData.g_bLeagueMode)
		{
			return m_ExTodayRecord;
		}
		return m_TodayRecord;
	}
	// 月間記録を取得
	public PlayerRecord			GetMonthRecord()
	{
		return m_MonthRecord;
	}
	
	// 今日の記録を累計記録と月間記録から引いて戻す
	public void			ReturnTodayRecord()
	{
		// Always subtracts the league today record, never the Ex one, across indices 0–34, so
		// m_Record must hold at least 35 entries. For example, total hits of 120 with 3 today
		// become 117, and the month record drops by 3 too.
		for(int i = 0; i < 35; i++)
		{
			m_TotalRecord.m_Record[i] -= m_TodayRecord.m_Record[i];
			m_MonthRecord.m_Record[i] -= m_TodayRecord.m_Record[i];
		}
	}
	
	// 前回の調子スタミナセット
	public void			SetBeforeConditionStamina()
	{
		// Snapshot paired with ReturnConditionStamina; only the main condition and league stamina
		// are covered.
		m_Condition.m_Before = m_Condition.m_Currnt;
		m_LeagueStamina.m_Before = m_LeagueStamina.m_Current;
	}
	// 調子スタミナを前回の値にもどす
	public void			ReturnConditionStamina()
	{
		// Restores whatever the last SetBeforeConditionStamina or Init captured; the Ex stamina
		// and Ex condition stay as they are.
		m_Condition.m_Currnt = m_Condition.m_Before;
		m_LeagueStamina.m_Current = m_LeagueStamina.m_Before;
	}
	
	// マスター確認
	public bool		IsMasterCard()
	{
		// Base data is looked up fresh from the card ID on every call.
		BPlayerCardBaseInfo obj = new BPlayerCardBaseInfo();
		obj.initialize(m_CardID);
		PLAYERCARD_KIND kind = (PLAYERCARD_KIND)(int)obj.GetKind();
		
		// 強化のない種別はマスター扱いにしない
		switch(kind)
		{
			case PLAYERCARD_KIND.BASIC:
			case PLAYERCARD_KIND.LEGEND:
			case PLAYERCARD_KIND.CAREERHIGH:
			case PLAYERCARD_KIND.ELITE:
				return false;
		}
		
		// Every other kind counts as master once enchants reach the base maximum. For example, a
		// maximum of 5 with 5 current enchants returns true, and 4 returns false.
		if(m_CurrentEnchant < obj.GetMaxEnchant())
		{
			return false;
		}
				
		return true;
	}
	
	// 選手の下限値付き守備位置能力値取得
	public int		GetBatterPosValue(int i)
	{
		// Base data is looked up from the card ID each call, so only the bonus comes from this
		// card.
		BPlayerCardBaseInfo obj = new BPlayerCardBaseInfo();
		obj.initialize(m_CardID);
		int value = obj.GetBatterPosValue(i);
		// With no bonus, the base value returns unclamped.
		if(m_PositionStatAddValue == 0)
		{
			return value;
		}
		
		// Checks run in order: a sum above 100 gives 100, then a base of 0 or less gives 0. For
		// example, a base of 97 with a bonus of 5 gives 100.
		if((value + m_PositionStatAddValue) > 100)
		{
			return 100;
		} else if(value <= 0) {
			return 0;
		} else {
			// These bands ignore the bonus size. A base of 82 gives 90 and 78 gives 85 with any
			// non-zero bonus that keeps the sum at 100 or less, while a base of 50 with a bonus of
			// 5 gives 55.
			if((value <= 85) && (value > 80))
			{
				return 90;
			} else if((value <= 80) && (value > 75))
			{
				return 85;
			} else {
				return (value + m_PositionStatAddValue);
			}
		}
	}
	
	// 守備位置能力値取得
	public float		GetBatterPositionStat(BPLAYER_DEF_POSITION pos)
	{
		BPlayerCardBaseInfo obj = new BPlayerCardBaseInfo();
		obj.initialize(m_CardID);
		// Float version of the same bands. For example, 80.5 with a bonus of 3 returns 90.
		float value = obj.GetBatterPositionStat(pos);
		if(m_PositionStatAddValue == 0)
		{
			return value;
		}
		
		if((value + m_PositionStatAddValue) > 100.0f)
		{
			return 100.0f;
		} else if(value <= 0.0f) {
			return 0.0f;
		} else {
			if((value <= 85) && (value > 80))
			{
				return 90.0f;
			} else if((value <= 80) && (value > 75))
			{
				return 85.0f;
			} else {
				return (value + m_PositionStatAddValue);
			}
		}
	}
	
	// 選手の下限値付き変化球能力値取得
	public int		GetPitcherPitchValue(BPLAYER_PITCH pitch)
	{
		BPlayerCardBaseInfo obj = new BPlayerCardBaseInfo();
		obj.initialize(m_CardID);
		// Uses the pitch bonus with the same order and bands as the position getters; for example,
		// a base of 70 with a bonus of 5 gives 75.
		int value = obj.GetPitcherPitchValue(pitch);
		if(m_PitchStatAddValue == 0)
		{
			return value;
		}
		
		if((value + m_PitchStatAddValue) > 100)
		{
			return 100;
		} else if(value <= 0) {
			return 0;
		} else {
			if((value <= 85) && (value > 80))
			{
				return 90;
			} else if((value <= 80) && (value > 75))
			{
				return 85;
			} else {
				return (value + m_PitchStatAddValue);
			}
		}
	}
	
	// 編成での守備固めスキルのポジション能力値加算値
	public void			SetTeamDeckPositionStatAddValue(int value)
	{
		// ReSetTeamDeckAddStatus zeroes this value, so it must be set again after that reset.
		m_PositionStatAddValue = value;	
	}
	
	// 守備固めスキルのポジション能力値加算値
	public int			GetPositionStatAddValue()
	{
		return m_PositionStatAddValue;
	}
	
	// 編成での投手力UPスキルの変化球加算値
	public void			SetTeamDeckPitchStatAddValue(int value)
	{
		// ReSetTeamDeckAddStatus zeroes this value as well.
		m_PitchStatAddValue = value;	
	}
	
	// 投手力UPスキルの変化球加算値
	public int			GetPitchStatAddValue()
	{
		return m_PitchStatAddValue;
	}
}
