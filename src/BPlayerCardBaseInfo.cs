/*
 * Wraps one player card and its player record from the shared lookup tables, and answers profile,
 * stat, pitch and position queries for that card. initialize finds the card by ID, then finds the
 * player by the card's player UID, then caches the pitch, position, special-stat and common
 * tables. Every instance getter reads these cached rows or tables, so initialize must have
 * returned true before any of them is called. Pitch, position and special-stat queries do a new
 * table lookup on each call. When an ID is missing they log an error and return a default (null,
 * empty, 0 or 100). The static GetName does the same two lookups without needing an instance.
 */
using UnityEngine;
using System;

public class BPlayerCardBaseInfo 
{
	
	BPlayerCard				m_playercardData;					// 플레이어 카드 정보
	BPlayer					m_playerData;						// 플레이어 정보

	/// <summary>
	/// These four tables are fetched with an `as` cast in initialize and are only set when both the
	/// card and player lookups succeed.
	/// </summary>
	BPlayerStatePitcherPitchTBL m_playerStatePitcherPitchDataTBL;		// 구종 TBL
	BPlayerPositionTBL	m_playerPositionDataTBL;					// 포지션 능력치 TBL
	BPlayerStatSpecialTBL	m_playerStatSpecialDataTBL;				// 특수 능력
	BGameCommonTBL		m_GameCommonTBL;							// 카드 레벨별 스텟 정보들

	/// <summary>
	/// Does nothing, so the object has no data until initialize is called.
	/// </summary>
	public BPlayerCardBaseInfo()
	{
		
	}
	
	/// <summary>
	/// Returns false and stops at the first failed lookup, so on failure none of the four table
	/// fields is assigned.
	/// </summary>
	public bool initialize(uint cardID)
	{
		// 카드 ID로 선수카드정보 찾기
		BPlayerCardTBL playercardDataTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
		if(playercardDataTBL.FindFromTBL ( cardID, out m_playercardData ) == false ) 
		{
			Debug.LogError ( "BPlayerCardTBL ID Find Error!!, ID : " + cardID );
			return false;
		}
		
		// 선수 ID로 선수 정보 찾기
		BPlayerTBL playerTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TBL ) as BPlayerTBL;
		// The player lookup is keyed by the card row found above, which is why the card lookup has
		// to succeed first.
		if( playerTBL.FindFromTBL ( m_playercardData.m_PlayerUID, out m_playerData ) == false )
		{
			Debug.LogError ( "BPlayerTBL ID Find Error!!, ID : " + m_playercardData.m_PlayerUID );
			return false;
		}
		
		// 구질
		m_playerStatePitcherPitchDataTBL = ( GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL ) as BPlayerStatePitcherPitchTBL );
		// 포지션 능력치
		m_playerPositionDataTBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_POSITION_TBL ) as BPlayerPositionTBL );
		// 특수 능력
		m_playerStatSpecialDataTBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL ) as BPlayerStatSpecialTBL );
		m_GameCommonTBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL ) as BGameCommonTBL );

		return true;
	}

	/// <summary>
	/// Uses no instance state. It repeats the card-then-player lookup and returns "none player"
	/// when either lookup fails.
	/// </summary>
	public static string GetName(uint cardID)
	{
		BPlayerCard			playercardData = null;				// 플레이어 카드 정보
		BPlayer				playerData = null;					// 플레이어 정보

		// 카드 ID로 선수카드정보 찾기
		BPlayerCardTBL playercardDataTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
		if(playercardDataTBL.FindFromTBL ( cardID, out playercardData ) == false ) 
		{
			Debug.LogError ( "BPlayerCardTBL ID Find Error!!, ID : " + cardID );
			return    "none player";
		}

		// 선수 ID로 선수 정보 찾기
		BPlayerTBL playerTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TBL ) as BPlayerTBL;
		if( playerTBL.FindFromTBL ( playercardData.m_PlayerUID, out playerData ) == false )
		{
			Debug.LogError ( "BPlayerTBL ID Find Error!!, ID : " + playercardData.m_PlayerUID );
			return    "none player";
		}

		return playerData.m_Name;
	}

	/// <summary>
	/// This getter and the ones below read the cached rows directly, so they depend on a successful
	/// initialize.
	/// </summary>
	public string GetName()
	{
		return m_playerData.m_Name;
	}

	public uint GetKind()
	{
		return m_playercardData.m_Kind;
	}

	public uint GetGrade()
	{
		return m_playercardData.m_Grade;
	}

	public uint GetPlayerID()
	{
		return m_playercardData.m_PlayerUID;
	}

	public UInt16 GetYear()
	{
		return m_playerData.m_Year;
	}

	public UInt16 GetTeamNo()
	{
		return m_playerData.m_TeamNo;
	}

	public uint GetCardLogo()
	{
		return m_playerData.m_CardLogo;
	}

	public Byte GetBackNo()
	{
		return m_playerData.m_BackNo;
	}

	public BPLAYER_DEF_POSITION GetMainPosition()
	{
		return m_playerData.m_MainPosition;
	}

	public BPLAYER_SUB_POSITION GetSubPosition()
	{
		return m_playerData.m_SubPosition;
	}

	public Byte GetAge()
	{
		return m_playerData.m_Age;
	}

	public BPLAYER_HAND GetHand()
	{
		return m_playerData.m_Hand;
	}

	public BPLAYER_PITCHER_HAND GetPitcherHand()
	{
		return m_playerData.m_PitcherHand;
	}

	/// <summary>
	/// eBPH_LTLH, eBPH_LTRH and eBPH_LTBH count as throwing left. Any other hand value gives false.
	/// </summary>
	public bool IsLeftThrowHand()
	{
		if( GameRule.IsLeftThrow( m_playerData.m_Hand ) )
		    return true;
		return false;
	}

	public uint GetHumanKind()
	{
		return m_playerData.m_HumanKind;
	}

	public uint GetPartsID()
	{
		return m_playerData.m_PartsUID;
	}

	public string GetBloodType()
	{
		return m_playerData.m_BloodType;
	}

	public string GetSchool()
	{
		return m_playerData.m_School;
	}

	public string GetPhotoFileName()
	{
		return m_playercardData.m_PhotoFileName;
	}

	public string GetIconFileName()
	{
		// An empty icon name is turned into null, so callers only need to test for null.
		if( m_playercardData.m_IconFileName.Length == 0 )
			return null;
		
		return m_playercardData.m_IconFileName;
	}
	
	#region STAT
	// 공통 능력치
	public int GetCommonStrength()
	{
		// Each stat getter indexes a fixed array on the card row by the enum value cast to int.
		return m_playercardData.m_StatCommon[(int)BPLAYER_STATCOMMON.eBPS_STRENGTH];
	}

	public int GetCommonRecovery()
	{
		return m_playercardData.m_StatCommon[(int)BPLAYER_STATCOMMON.eBPS_RECOVERY];
	}

	public int GetCommonDefence()
	{
		return m_playercardData.m_StatCommon[(int)BPLAYER_STATCOMMON.eBPS_DEFENSE];
	}


	public int GetCommonThrow()
	{
		return m_playercardData.m_StatCommon[(int)BPLAYER_STATCOMMON.eBPS_THROW];
	}

	public int GetCommonSpeed()
	{
		return m_playercardData.m_StatCommon[(int)BPLAYER_STATCOMMON.eBPS_SPEED];
	}

	public int GetCommonSpirits()
	{
		return m_playercardData.m_StatCommon[(int)BPLAYER_STATCOMMON.eBPS_SPRITS];
	}

	// 타자 능력치 
	public int GetBatterContactL() //좌타
	{
		return m_playercardData.m_StatBatter[(int)BPLAYER_STATBATTER.eBPSB_VSL_CONTACT];
	}

	public int GetBatterContactR() //우타
	{
		return m_playercardData.m_StatBatter[(int)BPLAYER_STATBATTER.eBPSB_VSR_CONTACT];
	}
	
	public int GetBatterPower() //파워
	{
		return m_playercardData.m_StatBatter[(int)BPLAYER_STATBATTER.eBPSB_BATTER_POWER];
	}
	
	// 투수 능력치
	public uint GetPitcherControl() //제구
	{
		return m_playercardData.m_PitcherControl;
	}

	public uint GetPitcherSpeed() //구속
	{
		return m_playercardData.m_PitcherSpeed;
	}

	/// <summary>
	/// Returns the pitch-type ID stored in the slot. The icon and turn methods below treat -1 as an
	/// empty slot.
	/// </summary>
	public int GetPitcherPitchType(BPLAYER_PITCH pitch)    //구질
	{
		return m_playercardData.m_PitcherPitch[(int)pitch];
	}

	public int GetPitcherPitchValue(BPLAYER_PITCH	pitch)
	{
		return m_playercardData.m_PitchValue[(int)pitch];
	}

	public string GetPitcherPitchIconFileName (BPLAYER_PITCH	pitch)
	{		
		// -1 marks an empty pitch slot and gives null without a table lookup.
		int nPitcherPitch = m_playercardData.m_PitcherPitch[(int)pitch];
		
		if( nPitcherPitch == -1 )
			return null;

		BPlayerStatePitcherPitch pPitchState = null;

		// A failed lookup is logged and returns null, as for an empty slot.
		if( m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)nPitcherPitch, out pPitchState) == false )
		{
			Debug.LogError ( "BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + nPitcherPitch );
			return null;
		}

		return pPitchState.m_Icon;
	}
	
	/// <summary>
	/// Unlike GetPitcherPitchIconFileName, this returns string.Empty rather than null for an empty
	/// slot or a missing row.
	/// </summary>
	public string GetPitcherPitchButtonIconFileName (BPLAYER_PITCH	pitch)
	{		
		int nPitcherPitch = m_playercardData.m_PitcherPitch[(int)pitch];
		
		if( nPitcherPitch == -1 )
			return string.Empty;
		
		BPlayerStatePitcherPitch pPitchState = null;
		
		if( m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)nPitcherPitch, out pPitchState) == false )
			Debug.LogError ( "BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + nPitcherPitch );
		
		// A failed lookup only logs above, and then falls through to here, where a null row gives
		// string.Empty.
		if( pPitchState == null )
			return string.Empty;

		return pPitchState.m_ButtonIcon;
	}

	public void GetPitcherPitchTurnAndCount( BPLAYER_PITCH	pitch, out byte turn, out byte count )
	{
		// Both outputs are zeroed first, so every early return leaves turn and count at 0.
		count = turn = 0;

		int nPitcherPitch = m_playercardData.m_PitcherPitch[(int)pitch]; // 어떤 구질타입인지 알아냄
		
		if( nPitcherPitch == -1 )
			return  ;
		
		BPlayerStatePitcherPitch pPitchState = null;
		
		// If the lookup fails, the error is logged and turn and count are returned as zero.
		if( m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)nPitcherPitch, out pPitchState) == false )
		{
			Debug.LogError ( "BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + nPitcherPitch );
			return;
		}

		// Turn comes straight from the pitch row. Count is picked from one of six columns by the
		// card's value for that pitch.
		turn  = pPitchState.m_PitchTurn;

		// The value bands are 91+, 81–90, 71–80, 61–70 and 51–60, and anything at 50 or below
		// falls to the 4050 column. For example, a value of 85 gives m_PitchTurnCount8190, and a
		// value of 30 gives m_PitchTurnCount4050.
		if( m_playercardData.m_PitchValue[(int)pitch] >= 91 )
			count = pPitchState.m_PitchTurnCount91100;
		else if( m_playercardData.m_PitchValue[(int)pitch] >= 81 )
			count = pPitchState.m_PitchTurnCount8190;
		else if( m_playercardData.m_PitchValue[(int)pitch] >= 71 )
			count = pPitchState.m_PitchTurnCount7180;
		else if( m_playercardData.m_PitchValue[(int)pitch] >= 61 )
			count = pPitchState.m_PitchTurnCount6170;
		else if( m_playercardData.m_PitchValue[(int)pitch] >= 51 )
			count = pPitchState.m_PitchTurnCount5160;
		else
			count = pPitchState.m_PitchTurnCount4050;

	}

	// 타자 포지션 능력치
	public uint GetBatterPositionID() 
	{
		return m_playerData.m_PositionUID;
	}

	/// <summary>
	/// Looks up the player's position row on every call, returns 0 if it is missing, and otherwise
	/// returns the entry at raw index i.
	/// </summary>
	public int GetBatterPosValue( int i )
	{
		BPlayerPosition pPosition = null;
		
		if( m_playerPositionDataTBL.FindFromTBL(m_playerData.m_PositionUID, out pPosition) == false)
		{
			Debug.LogError ( "BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID );
			return 0;
		}

		return pPosition.m_Position[i];
	}

	public float GetBatterPositionStat( BPLAYER_DEF_POSITION pos )
	{
		BPlayerPosition pPosition = null;
		
		if( m_playerPositionDataTBL.FindFromTBL(m_playerData.m_PositionUID, out pPosition) == false)
		{
			Debug.LogError ( "BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID );
			return 0;
		}

		// The infield and outfield cases index m_Position by the BPLAYER_DEF_POSITION value
		// itself.
		switch( pos )
		{
			//타자 포지션
			case BPLAYER_DEF_POSITION.eBPDP_CATCHER:	return pPosition.m_Position[(int)BPLAYER_POSITION.eBPP_CATCHER];		//포수
			// The pitcher and catcher cases index m_Position through BPLAYER_POSITION, so their
			// slots depend on that enum's values, not on BPLAYER_DEF_POSITION.
			case BPLAYER_DEF_POSITION.eBPDP_PITCHER:	return pPosition.m_Position[(int)BPLAYER_POSITION.eBPP_SPITCHER];			//투수
			case BPLAYER_DEF_POSITION.eBPDP_1STBASE:	return pPosition.m_Position[(int)BPLAYER_DEF_POSITION.eBPDP_1STBASE];				//1루수
			case BPLAYER_DEF_POSITION.eBPDP_2STBASE:	return pPosition.m_Position[(int)BPLAYER_DEF_POSITION.eBPDP_2STBASE];				//2루수
			case BPLAYER_DEF_POSITION.eBPDP_3STBASE:	return pPosition.m_Position[(int)BPLAYER_DEF_POSITION.eBPDP_3STBASE];				//3루수
			case BPLAYER_DEF_POSITION.eBPDP_SSMAN:		return pPosition.m_Position[(int)BPLAYER_DEF_POSITION.eBPDP_SSMAN];					//유격수
			case BPLAYER_DEF_POSITION.eBPDP_LFMAN:		return pPosition.m_Position[(int)BPLAYER_DEF_POSITION.eBPDP_LFMAN];					//좌익수
			case BPLAYER_DEF_POSITION.eBPDP_CFMAN:		return pPosition.m_Position[(int)BPLAYER_DEF_POSITION.eBPDP_CFMAN];					//중견수
			case BPLAYER_DEF_POSITION.eBPDP_RFMAN:		return pPosition.m_Position[(int)BPLAYER_DEF_POSITION.eBPDP_RFMAN];					//우익수

			// Any other defensive position, such as eBPDP_SUB_PITCHER, gives 0, which is the same
			// value as a failed lookup.
			default:
				return 0;
		}
	}

	// 포지션 
	public float GetPitcherPositionStat( BPLAYER_SUB_POSITION pos )
	{
		BPlayerPosition pPosition = null;
		
		if(m_playerPositionDataTBL.FindFromTBL(m_playerData.m_PositionUID, out pPosition) == false)
		{
			Debug.LogError ( "BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID );
			return 0;
		}

		// Maps the three pitcher sub-positions onto their BPLAYER_POSITION slots in m_Position.
		switch( pos )
		{
		//투수 포지션
		case BPLAYER_SUB_POSITION.eBPP_SPITCHER:	return pPosition.m_Position[(int)BPLAYER_POSITION.eBPP_SPITCHER];			//선발투수
		case BPLAYER_SUB_POSITION.eBPP_RPITCHER:	return pPosition.m_Position[(int)BPLAYER_POSITION.eBPP_RPITCHER];			//불펜투수
		case BPLAYER_SUB_POSITION.eBPP_CPITCHER:	return pPosition.m_Position[(int)BPLAYER_POSITION.eBPP_CPITCHER];				//마무리투수
			
		// Any other sub-position gives 100, while a missing position row gives 0.
		default:
			return 100;
		}
	}

	// 특수 스텟
	public int GetRandomCondition() // 컨디션에 따른 어떤 값을 받을 것인지.. 
	{
		BPlayerStatSpecial		statSpecial = null;

		// The special-stat row is keyed by the player's m_StatSpecialUID. A missing row gives 0.
		if( m_playerStatSpecialDataTBL.FindFromTBL (m_playerData.m_StatSpecialUID, out statSpecial) == false )
		{
			Debug.LogError ( "BPlayerStatCommonTBL ID not Exist!! ID : " + m_playerData.m_StatSpecialUID );
			return 0;
		}

		// The condition value comes from the special-stat row's own GetRandomCondition and is cast
		// to int for callers.
		return (int)(statSpecial.GetRandomCondition());
	}

	/// <summary>
	/// Max enchant and max exp are looked up in the common table by card kind, and filled exp by
	/// card grade. Max mix is read from the card itself.
	/// </summary>
	public int GetMaxEnchant()
	{
		return m_GameCommonTBL.GetMaxInchant(m_playercardData.m_Kind);
	}

	public int GetMaxMix()
	{
		return m_playercardData.m_MixTryCount;
	}

	public float GetMaxExp()
	{
		return m_GameCommonTBL.GetMaxExp(m_playercardData.m_Kind);
	}

	public float GetFilledExp()
	{	return m_GameCommonTBL.GetFillExp(m_playercardData.m_Grade); 	}
	#endregion

	// 개인 스텟
	public int GetBatterStatRP() // 간이 계산 : 우투좌타
	{
		// A quick sum of the vs-right contact and power values. For example, contact 60 and power
		// 70 give 130.
		return m_playercardData.m_StatBatter[(int)BPLAYER_STATBATTER.eBPSB_VSR_CONTACT] + m_playercardData.m_StatBatter[(int)BPLAYER_STATBATTER.eBPSB_BATTER_POWER];
	}

	public int GetBatterStatLP() // 간이 계산 : 좌투좌타
	{
		// The same sum as GetBatterStatRP, but using vs-left contact. For example, contact 55 and
		// power 70 give 125.
		return m_playercardData.m_StatBatter[(int)BPLAYER_STATBATTER.eBPSB_VSL_CONTACT] + m_playercardData.m_StatBatter[(int)BPLAYER_STATBATTER.eBPSB_BATTER_POWER];
	}

	// 선수 구종 종합 능력치 계층
	public int GetPitcherBallPower()
	{
		// ball counts the slots that hold a positive pitch value, and value sums those values.
		int ball = 0, value = 0;
		for( int i=0; i< (int)BPLAYER_PITCH.eBPP_MAX; i++ )
		{
			// Zero or negative values are skipped, so slots a card does not use do not pull the
			// average down.
			if( m_playercardData.m_PitchValue[i] > 0 )//투수 만 가진다.
			{
				value += m_playercardData.m_PitchValue[i];
				ball++;
			}
		}
		// Integer average over the positive slots only. For example, values 80, 70, 0 and 65 give
		// 215 / 3 = 71. With no positive slot, the result is 0 and no division happens.
		if( ball > 0 )
			value /= ball;//평균

		return value;
	}

	public uint GetHitParamID()
	{
		return m_playercardData.m_HitParamUID;
	}


	public uint	GetReportBatterID()
	{
		return m_playerData.m_ReportBatterUID;
	}

	public uint	GetReportPitcherID()
	{
		return m_playerData.m_ReportPitcherUID;
	}

	public float GetPlayerBaseRecord( BPlayer_BaseRecord type )
	{
		// Reads the record array on the player row, indexed by the enum value cast to int.
		return m_playerData.m_baseRecord[(int)type];
	}

	public string GetPlayerCheer()
	{ return m_playerData.m_PlayerCheer; }

	/// <summary>
	/// Checks only the main position: eBPDP_PITCHER and eBPDP_SUB_PITCHER count as pitchers, and
	/// the sub position is not consulted.
	/// </summary>
	public bool IsPitcher(){
		switch (m_playerData.m_MainPosition) {
		case BPLAYER_DEF_POSITION.eBPDP_PITCHER:
		case BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER:
			return true;
		default:
				return false;
		}
	}
}
