/*
 * Plain data holders for a baseball game's team rosters, player settings, match and login state,
 * post-season series and standings. TeamPlayerData, RoundInfo and TeamResult create every element
 * of their fixed-size arrays up front, so later Init or ClearRecord calls can reset them in place
 * instead of reallocating. Lookups such as GetPlayerData and GetThisSeries return the held object
 * or list itself, so changes made through the result land in this data. PitcherHoldOrder is a
 * comparer for sorting AIPlayer objects by that day's hold value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Roster for one team: a record card plus four card lists of fixed length 9, 5, 6 and 6. Every
/// slot holds a PlayerCard from construction on, so loops over the arrays meet no null entry unless
/// a caller replaces one.
/// </summary>
public class TeamPlayerData
{
	public uint						m_teamUID;
	public PlayerCard				m_teamRecord;
	public PlayerCard[]				m_StartingBatterList;
	public PlayerCard[]				m_StartingPitcherList;
	public	PlayerCard[]			m_SubBatterList;
	public	PlayerCard[]			m_SubPitcherList;
	
	
	public TeamPlayerData()
	{
		
		m_teamRecord = new PlayerCard();
		
		m_StartingBatterList = new PlayerCard[9];
		for(int i = 0; i < 9; i++)
		{
			m_StartingBatterList[i] = new PlayerCard();
		}
		
		m_StartingPitcherList = new PlayerCard[5];
		for(int i = 0; i < 5; i++)
		{
			m_StartingPitcherList[i] = new PlayerCard();
		}
		
		m_SubBatterList = new PlayerCard[6];
		for(int i = 0; i < 6; i++)
		{
			m_SubBatterList[i] = new PlayerCard();
		}
		
		m_SubPitcherList = new PlayerCard[6];
		for(int i = 0; i < 6; i++)
		{
			m_SubPitcherList[i] = new PlayerCard();
		}
		
	}
	
	
	public void Init()
	{
		// Resets the team ID to 0 and calls Clear on the record card and on every card in all four
		// lists; the arrays and card objects themselves are kept.
		m_teamUID = (uint)0;
		m_teamRecord.Clear();
		
		for(int i = 0; i < m_StartingBatterList.Length; i++)
		{
			m_StartingBatterList[i].Clear();
		}
		for(int i = 0; i < m_StartingPitcherList.Length; i++)
		{
			m_StartingPitcherList[i].Clear();
		}
		for(int i = 0; i < m_SubBatterList.Length; i++)
		{
			m_SubBatterList[i].Clear();
		}
		for(int i = 0; i < m_SubPitcherList.Length; i++)
		{
			m_SubPitcherList[i].Clear();
		}
		
	}
	
	public void ClearRecord()
	{
		// Same walk as Init but calls ClearRecord on each card instead of Clear; it too resets
		// m_teamUID to 0.
		m_teamUID = (uint)0;
		m_teamRecord.ClearRecord();
		
		for(int i = 0; i < m_StartingBatterList.Length; i++)
		{
			m_StartingBatterList[i].ClearRecord();
		}
		for(int i = 0; i < m_StartingPitcherList.Length; i++)
		{
			m_StartingPitcherList[i].ClearRecord();
		}
		for(int i = 0; i < m_SubBatterList.Length; i++)
		{
			m_SubBatterList[i].ClearRecord();
		}
		for(int i = 0; i < m_SubPitcherList.Length; i++)
		{
			m_SubPitcherList[i].ClearRecord();
		}
	}
	
		
	//	===============================================================
	public PlayerCard GetPlayerData(uint cardID)
	{

        // Searches starting batters, starting pitchers, sub batters, then sub pitchers, and
        // returns the first card whose GetCardID equals cardID, so if one ID sits in two lists the
        // earlier list wins.
        for(int i = 0; i < m_StartingBatterList.Length; i++)
		{
			if(m_StartingBatterList[i].GetCardID() == cardID)
			{
				return m_StartingBatterList[i];
			}
		}
        for(int i = 0; i < m_StartingPitcherList.Length; i++)
		{
			if(m_StartingPitcherList[i].GetCardID() == cardID)
			{
				return m_StartingPitcherList[i];
			}
		}
		for(int i = 0; i < m_SubBatterList.Length; i++)
		{
			if(m_SubBatterList[i].GetCardID() == cardID)
			{
				return m_SubBatterList[i];
			}
		}
		for(int i = 0; i < m_SubPitcherList.Length; i++)
		{
			if(m_SubPitcherList[i].GetCardID() == cardID)
			{
				return m_SubPitcherList[i];
			}
		}
		
		// With no match the ID is logged and null is returned, which callers must check before
		// use.
		Debug.Log("Not find PlayerCard UID : " + cardID);
		
		return null;
	}
}




public class MyTeamData
{
	public uint				m_teamUID;
	public string			m_teamName;						// 팀 이름
	public uint				m_ExerciseGameCount;			// 연습경기를 진행한 경기 회차 카운트
	public ushort			m_usBattleModeLastSeason;		// Battle Mode State
	public short			m_sServerTeamRate;
	public int				m_nTeamDeck;

	public MyTeamData()
	{		
	}	
}
//------------------------------------------------------------------------------
public class GameConfigData
{
	public bool		m_push			= false;
	public byte		m_graphic;
	public float	m_bgmVolume 	= 1.0f;
	public float	m_effVolume 	= 1.0f;
	public bool		m_vibe			= true;	
	public bool		m_AutoTracking	= true;

	
	public bool		m_ChancePlayPush = true;
	
	//mod_0123 통합
	public uint		m_uiHomerunModeBestScore;						// 홈런볼 모드의 싱글로 최고 기록
	public short	m_sServerTeamRate;								// 파워랭킹 
	
	/// <summary>
	/// Twenty-two tutorial flags, all false when the object is created.
	/// </summary>
	public bool[]	m_bTutorialRecord = new bool[22];
		
	public bool 	m_NetworkInningAlarm	= false;
	
}



//------------------경기 정보
public class MatchGameInfo
{
	public int	nMatchUID;
	public byte btMatchInsuranceItem;
	
	public MatchGameInfo()
	{
	}
	
	public void reset()
	{
		nMatchUID				= 0;
		btMatchInsuranceItem	= 0;
	}
}

public class LocalGameData
{
	public bool 			m_IsLeagueGamePlaing	= false;		// 정규 시즌
	public bool 			m_IsExerciseGamePlaing	= false;		// 연습 경기
	
	public bool				m_IsLeaguePlayLevelHard		= false;	// 리그 경기 난이도
	public bool				m_IsExercisePlayLevelHard	= false;	// 연습 경기 난이도
	
	/// <summary>
	/// Both slots start as null because the array is created without MatchGameInfo objects, so each
	/// must be assigned before reset or any field access.
	/// </summary>
	public MatchGameInfo[] m_MatchInfo	= new MatchGameInfo[2];
	
	public LocalGameData()
	{}
	
	//	===============================================================
	public bool IsLeagueGamePlaing()
	{
		return m_IsLeagueGamePlaing;
	}
	
	//	===============================================================
	public bool IsExerciseGamePlaing()
	{
		return m_IsExerciseGamePlaing;
	}

	//	===============================================================
	public void ClearGamePlaing()
	{
		// Clears the two playing flags and also both difficulty flags, so a later game runs with
		// the hard flags off unless they are set again.
		m_IsLeagueGamePlaing = false;
		m_IsExerciseGamePlaing = false;
		m_IsLeaguePlayLevelHard = false;
		m_IsExercisePlayLevelHard = false;
	}

}

public class TeamRoundInfo
{
	public SERIES_TYPE		m_type;
	public int				m_round;
	public uint				m_homeTeam;
	public uint				m_awayTeam;
	public int				m_homeTeamPitcherRot;
	public int				m_awayTeamPitcherRot;
	public bool				m_result;
	public byte				m_homeTeamScore;
	public byte				m_awayTeamScore;
	public uint				m_winPitcher;
	public uint				m_losePitcher;
	public uint				m_savePitcher;
	
	
	public TeamRoundInfo()
	{
	}
	
	public void Init()
	{
		// Returns the round to pennant-race defaults with teams, pitcher rotations, scores and
		// pitcher IDs all at 0 and m_result false.
		m_type					= SERIES_TYPE.eST_PENNANT_RACE;
		m_round					= 0;
		m_homeTeam				= (uint)0;
		m_awayTeam				= (uint)0;
		m_homeTeamPitcherRot	= 0;
		m_awayTeamPitcherRot	= 0;
		m_result				= false;
		m_homeTeamScore			= 0;
		m_awayTeamScore			= 0;
		m_winPitcher			= (uint)0;
		m_losePitcher			= (uint)0;
		m_savePitcher			= (uint)0;
	}
	
	public void Copy(TeamRoundInfo info)
	{
		// Copies all twelve fields one by one; every field is a value type, so the two objects
		// share nothing afterwards. A null info throws NullReferenceException.
		m_type					= info.m_type;
		m_round					= info.m_round;
		m_homeTeam				= info.m_homeTeam;
		m_awayTeam				= info.m_awayTeam;
		m_homeTeamPitcherRot	= info.m_homeTeamPitcherRot;
		m_awayTeamPitcherRot	= info.m_awayTeamPitcherRot;
		m_result				= info.m_result;
		m_homeTeamScore			= info.m_homeTeamScore;
		m_awayTeamScore			= info.m_awayTeamScore;
		m_winPitcher			= info.m_winPitcher;
		m_losePitcher			= info.m_losePitcher;
		m_savePitcher			= info.m_savePitcher;
	}
}

public class CertificationInfo
{
	public System.Guid m_CeritificationKey;
	public string		m_LoginName;
	public bool			m_bLogin = false;
	
	public CertificationInfo()
	{
	}
	
	public void Reset()
	{
		m_bLogin = false;
		// A new random key on each call, so repeated Reset calls give different identities.
		m_CeritificationKey = System.Guid.NewGuid();
		
		// A float range followed by truncation to int gives a five-digit number from 10000 to
		// 99999.
		int rand = (int)UnityEngine.Random.Range(10000.0f, 99999.0f);
		
		// Example: rand 12345 and a key whose text starts with 3f2 give "player12345_3f2"; the
		// suffix is the first three hex digits of the key's default hyphenated form.
		m_LoginName = "player" + rand.ToString() + "_" + m_CeritificationKey.ToString().Substring(0,3);
	}
}

public class PersonalInfo
{
	public int			m_nGameIndex;
	public int			m_nPoint;
	public int			m_nCash;
	public int			m_nMileage;
	public ushort		m_usMailCount;
	
	public byte			m_btPitcherInvenCount;
	public byte			m_btBatterInvenCount;
	public byte			m_btUniformInvenCount;
	public byte			m_btItemInvenCount;
	public byte			m_btCouponInvenCount;
	
	public PersonalInfo()
	{
		m_nGameIndex		= 0;
		m_nPoint			= 0;
		m_nCash				= 0;
		m_nMileage			= 0;
		m_usMailCount		= 0;				// 받지 않은 우편물 개수
	}
}


public class RoundInfo
{
	public TeamRoundInfo []		m_TeamRoundInfo;
	
	public RoundInfo()
	{
		// Always four rounds, each created here so Init can reset them in place.
		m_TeamRoundInfo = new TeamRoundInfo[4];
		for(int i = 0; i < 4; i++)
		{
			m_TeamRoundInfo[i] = new TeamRoundInfo();
		}
	}
	
	public void Init()
	{
		for(int i = 0; i < m_TeamRoundInfo.Length; i++)
		{
			m_TeamRoundInfo[i].Init();
		}
	}
}


public class PostSeasonInfo
{
	public	uint[]								m_RankTeam;
	/// <summary>
	/// These three lists are not created by the constructor and stay null until assigned.
	/// </summary>
	public	List<TeamRoundInfo>					m_SemiPlayOffInfo;
	public	List<TeamRoundInfo>					m_PlayOffInfo;
	public	List<TeamRoundInfo>					m_KoreanSeriesInfo;
	public	SERIES_TYPE							m_seriesType = SERIES_TYPE.eST_SEMI_PLAYOFF;
	
	public PostSeasonInfo()
	{
		
	}
	
	public List<TeamRoundInfo> GetThisSeries()
	{
		// Picks the list for the current m_seriesType; for any other type, such as
		// eST_PENNANT_RACE, the method returns null.
		switch(m_seriesType)
		{
		case SERIES_TYPE.eST_SEMI_PLAYOFF:		return m_SemiPlayOffInfo;
		case SERIES_TYPE.eST_PLAYOFF:			return m_PlayOffInfo;
		case SERIES_TYPE.eST_KOREAN_SERIES:		return m_KoreanSeriesInfo;
		}
		
		return null;
	}
	
}



public class PitcherHoldOrder : IComparer<AIPlayer>
{
	
	public int Compare( AIPlayer a, AIPlayer b )
	{
		// Orders by the value GetTodayRecordValue gives for HOLD, smallest first when used with
		// List.Sort; neither argument may be null.
		return (a.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.HOLD)).CompareTo(b.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.HOLD));
	}	
}



//		팀 순위를 계산하기 위한 자료구조들
public class TeamRecord
{
	public	int				m_Win;
	public	int				m_Lose;
	public	int				m_Draw;
	
	
	public TeamRecord()
	{
		
	}
	
	public void Init()
	{
		m_Win = 0;
		m_Lose = 0;
		m_Draw = 0;
	}
}

public class TeamResult
{
	public	uint			m_teamUID;
	public  KBO_TEAM		m_team		= KBO_TEAM.eKT_NONE;
	public	int				m_CurrRank;
	public	int				m_PrevRank;
	public	TeamRecord		m_Record;
	public	float			m_Avg;
	public	int				m_Successive;
	public	TeamRecord[]	m_match;
	
	
	
	public TeamResult()
	{
		m_Record = new TeamRecord();
		
		
		
		// Nine TeamRecord slots, created here so Init can reset them; Init's loop bound of 9
		// matches this size.
		m_match = new TeamRecord[9];
		for(int i = 0; i < 9; i++)
		{
			m_match[i] = new TeamRecord();
		}
	}
	
	public void Init()
	{
		// Resets ranks, totals, m_Avg, m_Successive and the nine m_match records, but leaves
		// m_teamUID and m_team unchanged.
		m_CurrRank = 0;
		m_PrevRank = 0;
		m_Record.Init();
		m_Avg = 0.0f;
		m_Successive = 0;
		for(int i = 0; i < 9; i++)
		{
			m_match[i].Init();
		}
	}
}
