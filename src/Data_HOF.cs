using UnityEngine;
using System.Security.Cryptography;


#region PlayerBaseData
/// <summary>
/// Shared identity fields for every record kind; Init zeroes them so a reused record reads as
/// empty.
/// </summary>
public class PlayerBaseInfo 
{
	public uint		m_uniqueID		= 0;	//player unique ID
	public uint		m_cardID		= 0;	//helper card UID
	public uint		m_teamUID		= 0;	//helper team UID
	public virtual void Init()
	{
		m_uniqueID	= 0;
		m_cardID	= 0;
		m_teamUID	= 0;
	}
};	
#endregion

#region Batter HOF
public class HallOfFameBatterRecord : PlayerBaseInfo
{
	public int		m_bat	= 0;	//타석
	public float	m_avg	= 0;	//타율
	public float	m_obp	= 0;	//출루율
	public int		m_hr	= 0;	//홈런
	public int		m_rbi	= 0;	//타점
	public int		m_sb	= 0;	//도루
	public override void Init()
	{
		base.Init();
		m_bat	= 0;
		m_avg	= 0;
		m_obp	= 0;
		m_hr	= 0;
		m_rbi	= 0;
		m_sb	= 0;
	}
};
#endregion

#region Pitcher HOF
public class HallOfFamePitcherRecord : PlayerBaseInfo
{
	/// <summary>
	/// Innings are kept as an out count so they stay exact; 7 outs is 2 and 1/3 innings.
	/// </summary>
	public int		m_out	= 0;	//아웃카운트. 이닝 계산이 아웃카운트에서 파생되어야 정확한 계산이 된다.
	public int		m_win	= 0;	//승리
	public int		m_lose	= 0;	//패배
	public float	m_era	= 0;	//방어율
	public int		m_save	= 0;	//세이브
	public int		m_so	= 0;	//삼진
	/// <summary>
	/// m_out is cleared here along with the other pitching stats.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_out = 0;
		m_win = 0;
		m_lose = 0;
		m_era = 0;
		m_save = 0;
		m_so = 0;
	}
};
#endregion

#region MonthlyPlayer
public class MonthlyPlayer : PlayerBaseInfo
{
	public int	m_gp		= 0;	//경기당 득점 가장 높은 몬스리스타
	public override void Init()
	{
		base.Init();
		m_gp	= 0;
	}
};
#endregion

#region SeasonPlayer
/// <summary>
/// One season's records: four batter and four pitcher hall-of-fame slots plus one best player per
/// defensive position.
/// </summary>
public class SeasonPlayer
{
	//타자 명예의 전당
	//타율, 출루율, 홈런, 타점, 도루 은퇴. 최종합산 기록
	public HallOfFameBatterRecord[]	m_batter	= null;

	//투수 명예의 전당
	//승, 패, 방어율, 세이브, 삼진 은퇴. 최종합산 기록
	public HallOfFamePitcherRecord[] m_pitcher	= null;
	
	//포지션별 베스트 플레이어
	public PlayerBaseInfo[] m_bp = null;
	public SeasonPlayer()
	{
		m_batter = new HallOfFameBatterRecord[4];
		for(int i=0; i<4; ++i)
		{
			m_batter[i] = new HallOfFameBatterRecord();
		}

		m_pitcher = new HallOfFamePitcherRecord[4];
		for(int i=0; i<4; ++i)
		{
			m_pitcher[i] = new HallOfFamePitcherRecord();
		}

		m_bp = new PlayerBaseInfo[(int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX];
		for( int i=0; i<(int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX; ++i)
		{
			m_bp[i] = new PlayerBaseInfo();
		}
	}
	
	/// <summary>
	/// Resets records in place rather than reallocating, so references handed out earlier stay
	/// valid.
	/// </summary>
	public void Init()
	{
		for(int i=0; i<4; ++i)
		{
			m_batter[i].Init();
		}

		for(int i=0; i<4; ++i)
		{
			m_pitcher[i].Init();
		}

		for( int i=0; i<(int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX; ++i)
		{
			m_bp[i].Init();
		}
	}
};	
#endregion

#region HallOfFameData
public class HallOfFameData
{
	public SeasonPlayer[] m_seasonPlayer = null;
	/// <summary>
	/// Seven seasons are kept; indexes 0 to 6 are valid and any higher season lives in LeagueData's
	/// loop record.
	/// </summary>
	public HallOfFameData()
	{
		m_seasonPlayer = new SeasonPlayer[7];
		for(int i = 0; i < 7; ++i)
		{
			m_seasonPlayer[i] = new SeasonPlayer();
		}
	}

	public void Init()
	{
		for(int i = 0; i < 7; ++i)
		{
			m_seasonPlayer[i].Init();
		}
	}
	/// <summary>
	/// Season must be 0 to 6; a larger value throws IndexOutOfRangeException.
	/// </summary>
	public void Init(int season)
	{
		m_seasonPlayer[season].Init();
	}
};	
#endregion
