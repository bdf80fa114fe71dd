/*
 * Supplies IComparer classes for sorting rankings: teams by win rate, pitcher records by ERA, and
 * player cards by one season, month or game statistic. Compare returns a negative value when a
 * should come first, so List.Sort puts the leader first. Most comparers compare b to a for
 * descending order. The ERA, loss, walk, run and WHIP comparers compare a to b, so the lowest
 * value leads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TeamRankComparer : IComparer<TeamResult>
{
	public int Compare (TeamResult a, TeamResult b)
	{
		// 승률이 같을때
		if(b.m_Avg.CompareTo(a.m_Avg) == 0)
		{
			// When win rates tie, the player's own team (read from the level manager's stored team
			// data) goes ahead: returning 1 puts b first. The UID inequality keeps a team compared
			// with itself from returning nonzero.
			if(a.m_teamUID != b.m_teamUID && b.m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
				return 1;
			
			// If neither tied team is the player's own, more wins goes first, then fewer losses.
			// With both at .600, a 6-4 team goes ahead of a 3-2 team.
			if(a.m_teamUID != b.m_teamUID && a.m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
				return -1;
				
			// 승수가 같으면 패가 작은놈이 순서가...
			if(b.m_Record.m_Win.CompareTo(a.m_Record.m_Win) == 0)
				return a.m_Record.m_Lose.CompareTo(b.m_Record.m_Lose);
			// 승수로 체크.
			else
				return b.m_Record.m_Win.CompareTo(a.m_Record.m_Win);
		}
			
		// Win rates differ: the higher rate sorts first.
		return b.m_Avg.CompareTo(a.m_Avg);
	}
}

public class TeamERARankComparer : IComparer<PlayerRecord>
{
	public int Compare (PlayerRecord a, PlayerRecord b)
	{
		// Lower ERA first. GetERA returns 99.99 for runs with zero outs, which sorts last, and 0
		// when both runs and outs are zero, which sorts first.
		return a.GetERA().CompareTo(b.GetERA());
	}
}



// 통합 순위.

public class PlayerGameRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// More games played sorts first.
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES));
	}
}

public class PlayerMonthGPRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Uses the monthly value rather than the total.
		return b.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT).CompareTo(a.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT));
	}
}

public class PlayerSeasonGPRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Reads the total value, the same as PlayerTotalGPRankComparer, so both sort identically.
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));
	}
}

public class PlayerTotalGPRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));
	}	
}

// 타자
public class BatterAVGRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Batting average from the total record; zero hits over zero at-bats gives 0, which ranks
		// lowest.
		return b.GetTotalRecord().GetAVG().CompareTo(a.GetTotalRecord().GetAVG());
	}
}

public class BatterBatsRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.BATS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.BATS));
	}
}

public class BatterRBIRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.RBI));
	}
}

public class BatterHRRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
	}
}

public class BatterSBRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS));
	}	
}

public class Batter1BRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1));
	}	
}

public class Batter2BRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2));
	}	
}

public class Batter3BRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3));
	}	
}

public class BatterHitRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Hit count is GetHits on the total record, not a single stored value.
		return b.GetTotalRecord().GetHits().CompareTo(a.GetTotalRecord().GetHits());
	}	
}

public class BatterSLGRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetSLG().CompareTo(a.GetTotalRecord().GetSLG());
	}	
}

public class BatterOBPRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetOBP().CompareTo(a.GetTotalRecord().GetOBP());
	}	
}

public class BatterOPSRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetOPS().CompareTo(a.GetTotalRecord().GetOPS());
	}	
}

// 투수
public class PitcherInningRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Ranks by total outs recorded, so more outs sorts first.
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS));
	}	
}

public class PitcherERARankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Lower ERA first; the 99.99 and 0 edge values from GetERA apply as in
		// TeamERARankComparer.
		return a.GetTotalRecord().GetERA().CompareTo(b.GetTotalRecord().GetERA());
	}	
}

public class PitcherWinRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.WIN).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.WIN));
	}	
}

public class PitcherLoseRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Fewer losses sorts first.
		return a.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE).CompareTo(b.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE));
	}	
}

public class PitcherSaveRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE));
	}	
}

public class PitcherHoldRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD));
	}	
}

public class PitcherSORankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS));
	}	
}

public class PitcherBBRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Fewer walks allowed sorts first.
		return a.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS).CompareTo(b.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS));
	}	
}

public class PitcherRunsRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Fewer runs allowed sorts first.
		return a.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS).CompareTo(b.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS));
	}	
}

public class PitcherQSRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.QS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.QS));
	}	
}

public class PitcherWHIPRankComparer : IComparer<PlayerCard>
{
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Lower WHIP first; hits or walks with zero outs give 99.99 and sort last.
		return a.GetTotalRecord().GetWHIP().CompareTo(b.GetTotalRecord().GetWHIP());
	}	
}
