using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;

#region MatchResultStorage
/// <summary>
/// Flags and values carried into the result scenes; Init puts them back to their defaults between
/// matches.
/// </summary>
public class MatchResultStorage
{
	public bool m_isSeasonResultSend = false;
	public bool	m_isMonthMVPSend = false;
	public bool	m_isSave = false;
	public bool m_isPostSeasonResultSend = false;
	
	// Result Scene으로 갈 때, 넘어가는 정보들
	// Match Result Scene
	public GameScene m_Scene = GameScene.LeagueMainScene;
	
	// ResultScene
	public LEAGUE_END_PAGE m_EndPage = LEAGUE_END_PAGE.eLEP_NONE;
	public uint m_EndRewardItemUID = 0;
	public uint m_EndRewardItemCount = 0;

	// Online League에서 볼 수 있는 경기 카운트. 재경기는 포함하지 않는다.
	public int m_matchPlayCount = 0;

	public void Init()
	{
		m_Scene = GameScene.LeagueMainScene;

		m_isSeasonResultSend= false;
		m_isMonthMVPSend	= false;
		m_isSave			= false;
		m_isPostSeasonResultSend = false;
		
		m_EndPage = LEAGUE_END_PAGE.eLEP_NONE;
		m_EndRewardItemUID = 0;
		m_EndRewardItemCount = 0;

		m_matchPlayCount = 0;
	}
};	
#endregion

#region LeagueScene_Storage
public class LeagueSceneStorage
{

};
#endregion

#region LeagueData
/// <summary>
/// LeagueData class
/// 리그 진행 정보, 명예의 전당, 시즌 순위, 팀 체감 수치 정보를 관리한다.
/// </summary>
public class LeagueData
{
	public LEAGUE_TYPE	m_LeagueType	= LEAGUE_TYPE.eLT_FULL_TIME;

	// 현재 시즌이 몇시즌인지
	public byte			m_LeagueSeason	= 0;

	// 현재 라운드가 몇라운드인지
	public byte			m_LeagueRound	= 0;

	// 현재 달이 몇월인지
	public byte			m_LeagueMonth	= 0;

	// 현재경기가 리그 몇번째 매치인지. 6경기중 몇번째 매치인지.
	public byte			m_LeagueMatchCount = 0;
	
	// 현재경기가 로컬로 치뤄야 하는 Quick League의 매치 6경기중 몇번째 경기인지, 총 0~11 경기.
	public byte			m_LeagueMyMatchCount = 0;

	// 리그 시뮬레이션이 진행중인지
	public bool			m_OnLeague			= false;
	
	// 포스트시즌 경기인지.
	public bool			m_PostSeasion		= false;
	public bool			m_PostSeasionTeamUpgrade = false;

	// 우승팀
	public uint			m_ChampTeam			= 0;

	// 계중 순위 정보. 매 시즌 우승한 팀이 무슨팀인지.
	public byte[]		m_FinalRank = null;

	public bool			m_AgainLastSeason	= false; // 우승한 팀과 싸워서 승리후 난이도 상승한 시즌에 다시 진입했는지.

	// 숨겨진 시즌 개방조건 개수 (0~2)
	public byte			m_HiddenConditionCount	= 0;

	// 팀 목표 달성했는지 byte flag 필드
	public uint			m_TeamTarget		= 0;

	// 타자 목표 달성했는지 byte flag 필드
	public uint			m_BatterTarget		= 0;

	// 투수 목표 달성했는지 byte flag 필드
	public uint			m_PitcherTarget		= 0;

	// HOF 데이터
	public HallOfFameData m_hof = null;

	// 매달별 선정되는 몬스리
	// index는 LEAGUE_MONTH enum을 사용
	public MonthlyPlayer[] m_mp	= null;

	// Loop 시즌의 명예의 전당 기록과 최종 순위
	public SeasonPlayer m_LoopSeasonPlayer = null;
	public byte			m_LoopSeasonFinalRank = 0;

	// 체감난이도 셋팅을 위한 팀 승률 정보
	public TeamRate[]	m_TeamRate = null;

	// Result Scene으로 갈 때, 넘어가는 정보들
	// Match Result Scene
	public MatchResultStorage m_matchResultStorage = null;

	public LeagueCacheManager m_LeagueCacheManager = null;

	// Constructor
	public LeagueData()
	{
		m_FinalRank = new byte[7];
		m_hof = new HallOfFameData();
		
		m_mp	= new MonthlyPlayer[(int)LEAGUE_MONTH.eLM_MAX]; //Month 개수만큼 생성
		for(int i=0; i<(int)LEAGUE_MONTH.eLM_MAX; ++i)
		{
			m_mp[i] = new MonthlyPlayer();
		}

		m_LoopSeasonPlayer = new SeasonPlayer();
		m_LoopSeasonFinalRank = 0;

		m_TeamRate = new TeamRate [(int)KBO_TEAM.eKT_MAX];
		for(int i=0; i<(int)KBO_TEAM.eKT_MAX; ++i)
		{
			m_TeamRate[i] = new TeamRate();
		}

		m_matchResultStorage = new MatchResultStorage();
	}

	/// <summary>
	/// Month, the post-season upgrade flag, final ranks, loop-season data and team rates are not
	/// reset here; InitSeasonRank and ApplyLeagueTeamUID cover some of these.
	/// </summary>
	public void Init() 
	{
		m_LeagueSeason		= 0;
		m_LeagueType		= LEAGUE_TYPE.eLT_FULL_TIME;
		m_LeagueRound		= 0;
		m_LeagueMatchCount	= 0;
		m_LeagueMyMatchCount = 0;
		m_OnLeague			= false;
		m_PostSeasion		= false;
		m_ChampTeam			= 0;
		m_AgainLastSeason	= false;
		m_HiddenConditionCount	= 0;
		m_TeamTarget		= 0;
		m_BatterTarget		= 0;
		m_PitcherTarget		= 0;
		m_hof.Init();
		for(int i=0; i<(int)LEAGUE_MONTH.eLM_MAX; ++i)
		{
			m_mp[i].Init();
		}
	}

	/// <summary>
	/// LeagueData에서 관리되는 리그 CacheManger를 생성화 한다.
	/// </summary>
	public void CreateLeagueCacheManager()
	{
		// Calling this twice keeps the existing cache manager instead of building a second one.
		if(m_LeagueCacheManager != null)
			return;

		m_LeagueCacheManager = new LeagueCacheManager();
		m_LeagueCacheManager.Initialize();
	}
	
	/// <summary>
	/// LeagueData에 관리되는 리그 CacheManger를 제거한다.
	/// </summary>
	public void DestroyLeagueCacheManager()
	{
		m_LeagueCacheManager.Destroy();
		m_LeagueCacheManager = null;
	}

	/// <summary>
	/// These cache calls also need the manager created first.
	/// </summary>
	public void BuildCache(LEAGUE_SCHEDULE_CACHE_TYPE type)
	{
		m_LeagueCacheManager.BuildLeagueScheduleCache(type);
	}

	public GameObject GetScheduleMatchSlot(LEAGUE_SCHEDULE_CACHE_TYPE type)
	{
		GameObject go = m_LeagueCacheManager.GetSlotFromCache(type);
		return go;
	}
	
	public void DestroyScheduleMatch(LEAGUE_SCHEDULE_CACHE_TYPE type, GameObject go)
	{
		m_LeagueCacheManager.DestroySlot(type, go);
	}

	/// <summary>
	/// LeagueSeason을 반영한 TeamRate를 적용한다.
	/// </summary>
	public void ApplyLeagueTeamUID()
	{
		// Package Area Start
		TEAM_GROUP tg = TEAM_GROUP.eTG_LEAGUE_1_SEASON;
		uint myTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		KBO_TEAM kt = Utility.GetTeamUID(myTeamUID);

		if(m_LeagueSeason >= (byte)TEAM_GROUP.eTG_LEAGUE_HIDDEN_SEASON)
		{
			tg = TEAM_GROUP.eTG_LEAGUE_HIDDEN_SEASON;
		}
		else if(m_PostSeasion == true && m_PostSeasionTeamUpgrade == true)
		{
			// Relies on TEAM_GROUP values lining up with season numbers, so season 2 with an
			// upgrade maps to group 3.
			tg = (TEAM_GROUP)(m_LeagueSeason + 1);
		}
		else
		{
			tg = (TEAM_GROUP)m_LeagueSeason;
		}
		// Package Area End

		uint uid = 0;
		// The player's own slot keeps the real team UID; every other slot gets a computer team's
		// UID and rates from the chosen group.
		for(int i=0;i<(int)KBO_TEAM.eKT_LEAGUE_MAX;++i)
		{
			if(kt == (KBO_TEAM)i)
			{
				m_TeamRate[i].m_teamUID = myTeamUID;	// 유저 팀 UID
			}
			else
			{
				// 컴퓨터 팀 UID를 찿는다.
				uid = Utility.GetTeamUID(tg, (KBO_TEAM)i);
				Utility.CalcTeamRate(uid, m_TeamRate[i]);
			}
		}
	}
	
	/// <summary>
	/// team의 TeamUID를 찾아 해당 TeamUID를 가진 TeamRate의 포인터를 반환한다. 주로 CPU 팀에 대한 체감 수치 데이터 입력에 사용됨.
	/// </summary>
	/// <param name="TeamUID">
	/// A <see cref="System.UInt32"/>
	/// </param>
	/// <returns>
	/// A <see cref="TeamRate"/>
	/// </returns>
	public TeamRate GetTeamRate(uint TeamUID)
	{
		for(int i=0; i<(int)KBO_TEAM.eKT_MAX; ++i)
		{
			if(TeamUID == m_TeamRate[i].m_teamUID)
				return m_TeamRate[i];
		}

		return null;
	}
	
	/// <summary>
	/// team에 해당하는 team enum을 받아 TeamRate의 포인터를 반환한다. 보통 시뮬레이터 초기화 시 유저 팀의 체감 수치 데이터 입력에 사용됨.
	/// </summary>
	/// <param name="team">
	/// A <see cref="KBO_TEAM"/>
	/// </param>
	/// <returns>
	/// A <see cref="TeamRate"/>
	/// </returns>
	public TeamRate GetTeamRate(KBO_TEAM team)
	{
		return m_TeamRate[(int)team];
	}

	/// <summary>
	/// 명예의 전당 데이터를 초기화 한다.
	/// </summary>
	public void InitHOF()
	{
		m_hof.Init();
	}

	/// <summary>
	/// 특정 season에 해당하는 명예의 전당 데이터를 초기화한다.
	/// </summary>
	public void InitHOF(byte season)
	{
		m_hof.m_seasonPlayer[season].Init();
	}

	/// <summary>
	/// 타자 명예의 전당 기록을 받아온다.
	/// </summary>
	public HallOfFameBatterRecord GetHOFBatter(BATTER_HOF hofType, byte season)
	{
		// 마지막 Loop시즌의 경우 인덱스 값이 7을 넘기게 된다.
		// 그런 경우에는 m_hof.m_seasonPlayer 가 아닌 m_LoopSeasonPlayer의 정보를 통해 Hall of Fame 정보가 갱신되도록 해야 한다.
		if(season+1 > 7)
		{
			return (HallOfFameBatterRecord)m_LoopSeasonPlayer.m_batter[(int)hofType];
		}

		return (HallOfFameBatterRecord)m_hof.m_seasonPlayer[season].m_batter[(int)hofType];
	}

	/// <summary>
	/// 투수 명예의 전당 기록을 받아온다.
	/// </summary>
	public HallOfFamePitcherRecord GetHOFPitcher(PITCHER_HOF hofType, byte season)
	{
		// 마지막 Loop시즌의 경우 인덱스 값이 7을 넘기게 된다.
		// 그런 경우에는 m_hof.m_seasonPlayer 가 아닌 m_LoopSeasonPlayer의 정보를 통해 Hall of Fame 정보가 갱신되도록 해야 한다.
		if(season+1 > 7)
		{
			return (HallOfFamePitcherRecord)m_LoopSeasonPlayer.m_pitcher[(int)hofType];	
		}

		return (HallOfFamePitcherRecord)m_hof.m_seasonPlayer[season].m_pitcher[(int)hofType];
	}

	/// <summary>
	/// 포지션별 베스트 플레이어 정보를 받아온다.
	/// </summary>
	public PlayerBaseInfo GetBestPosition(BPLAYER_DEF_POSITION position, byte season)
	{
		// 마지막 Loop시즌의 경우 인덱스 값이 7을 넘기게 된다.
		// 그런 경우에는 m_hof.m_seasonPlayer 가 아닌 m_LoopSeasonPlayer의 정보를 통해 Hall of Fame 정보가 갱신되도록 해야 한다.
		if(season+1 > 7)
		{
			return m_LoopSeasonPlayer.m_bp[(int)position];
		}

		return m_hof.m_seasonPlayer[season].m_bp[(int)position];
	}

	/// <summary>
	/// 리그진행 시즌별 최종 순위 정보를 초기화 한다.
	/// </summary>
	public void InitSeasonRank()
	{
		for(int i=0; i<7; ++i)
		{
			m_FinalRank[i] = 0;
		}
		m_LoopSeasonFinalRank = 0;
	}

	/// <summary>
	/// 재시즌 상황일 때 지난시즌 최종 순위 정보를 초기화 한다.
	/// </summary>
	public void InitLastSeasonRank()
	{
		m_FinalRank[6] = 0; //깃 초기화.
	}

	/// <summary>
	/// 리그진행 시즌별 최종 순위 정보를 받아온다.
	/// </summary>
	public byte GetSeasonRank(byte season)
	{
		// 반환할 때, 마지막 시즌의 경우 무조건 마지막 시즌의 계산값을 반환해야 한다.
		if(season+1 > 7)
		{
			return m_LoopSeasonFinalRank;
		}
		
		return m_FinalRank[season];
	}

	/// <summary>
	/// 리그진행 시즌별 최종 순위 정보를 설정한다.
	/// </summary>
	public void SetSeasonRank(byte season, byte rank)
	{
		// 저장할 때, 마지막 시즌의 경우 무조건 마지막 시즌의 계산값에 저장해야 한다.
		if(season+1 > 7)
		{
			m_LoopSeasonFinalRank = rank;
		}
		else
		{
			m_FinalRank[season] = rank;

			// 마지막 시즌의 1등은 히든 시즌 개방조건 중 하나.
			if(season + 1 == 7 && rank == 1)
				m_HiddenConditionCount++;
		}
	}

	/// <summary>
	/// 몬스리 선정 정보를 받아온다.
	/// </summary>
	public MonthlyPlayer GetMonthlyPlayer(LEAGUE_MONTH month)
	{
		return m_mp[(int)month];
	}
};	
#endregion

#region RankElem
/// <summary>
/// One row of a ranking list.
/// </summary>
public class RankElem
{
	public int		m_rank		= 0;	//등수
	public uint		m_teamUID	= 0;	//팀UID
	public string	m_teamName	= null;	//팀이름
	public uint		m_playerUID = 0;	//대표선수
	public byte     m_grade     = 0;    //대표선수 카드 등급
	public uint		m_point		= 0;	//포인트
};

#endregion

#region Rank Group
/// <summary>
/// A ranking list: the player's own row plus a fixed number of top rows; m_have marks whether data
/// has arrived.
/// </summary>
public class RankGroup
{
	public bool			m_have			= false;
	public RankElem		m_myTeamData	= null;
	public RankElem[]	m_topRankData	= null;

	public RankGroup()
	{
		m_myTeamData = new RankElem();

		m_topRankData = new RankElem[(int)UI_RANK_LIST_COUNT.eRLC_MAX];
		for(int i=0; i<(int)UI_RANK_LIST_COUNT.eRLC_MAX; ++i)
		{
			m_topRankData[i] = new RankElem();
		}
	}
};
#endregion

#region Mission Preview
public class MissionPreveiw
{
	public bool		m_have			= false;
	public uint		m_emblenUID		= 0;	//미션 종류
	public int		m_MyRank		= 0;	//내 포인트 등수
	public uint		m_MyPoint		= 0;	//내 포인트
};
#endregion

#region MissionRankListGroup
public class MissionRankListGroup
{
	public List<RankGroup>		m_list = null;
	public List<MissionPreveiw>	m_preveiwList = null;
	public MISSION_GROUP		m_group = MISSION_GROUP.eMG_HIT;
	public string				m_icon = string.Empty;

	public MissionRankListGroup()
	{
		m_list = new List<RankGroup>();
		m_preveiwList = new List<MissionPreveiw>();
	}
};
#endregion

#region RankData
public class RankData
{
	public RankGroup[] m_TotalPointRank = null;
	public RankGroup[] m_WeekPointRank = null;
	public RankGroup m_HomerunPointRank = null;
	public RankGroup m_HomerunComboRank = null;
	public Dictionary<MISSION_GROUP, MissionRankListGroup> m_MissionRank = null;

	/// <summary>
	/// Always returns true; it allocates one total and one weekly group per ranking category.
	/// </summary>
	public bool Initialize ()
	{
		m_TotalPointRank = new RankGroup[(int)TEAM_RATE.eTR_MAX];
		for(int i=0; i<(int)TEAM_RATE.eTR_MAX; ++i)
			m_TotalPointRank[i] = new RankGroup();
		
		m_WeekPointRank = new RankGroup[(int)TEAM_RATE.eTR_MAX];
		for(int i=0; i<(int)TEAM_RATE.eTR_MAX; ++i)
			m_WeekPointRank[i] = new RankGroup();

		m_HomerunPointRank = new RankGroup();
		m_HomerunComboRank = new RankGroup();

		return true;
	}

	/// <summary>
	/// Builds once; later calls keep the existing dictionary.
	/// </summary>
	public void CreateMissionRankList()
	{
		if(m_MissionRank != null)
			return;

		m_MissionRank = new Dictionary<MISSION_GROUP, MissionRankListGroup>();
		// Walks consecutive emblem UIDs from the first mission emblem until the ranking table has
		// no entry, so a gap in the UIDs ends the scan early.
		uint emblemUID = (uint)EMBLEM_LEAGUE_MISSION_GROUP.eELMG_HIT_START;
		BRankingTBL rankingTBL = (BRankingTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RANKING_TBL);
		BEmblemTBL emblemTBL = (BEmblemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_EMBLEM_TBL);
		BRanking bRanking = null;
		while(true)
		{
			rankingTBL.FindFromTBL(emblemUID, out bRanking);
			if(bRanking == null || bRanking == default(BRanking))
			{
				break;
			}

			MissionRankListGroup group = null;

			// Emblems sharing a ranking type are grouped; the first one found sets the group's
			// icon.
			m_MissionRank.TryGetValue((MISSION_GROUP)bRanking.m_Type, out group);
			if(group == null)
			{
				group = new MissionRankListGroup();

				group.m_group = (MISSION_GROUP)bRanking.m_Type;
				group.m_icon = "Texture/" + emblemTBL.GetEmblemIcon(emblemUID, 100);

				RankGroup rankGroup = new RankGroup();
				// m_list and m_preveiwList are appended together so index j in one matches index j
				// in the other.
				group.m_list.Add(rankGroup);
				
				MissionPreveiw preView = new MissionPreveiw();
				preView.m_emblenUID = emblemUID;
				group.m_preveiwList.Add(preView);

				m_MissionRank.Add(group.m_group, group);
			}
			else
			{
				RankGroup rankGroup = new RankGroup();
				group.m_list.Add(rankGroup);
				
				MissionPreveiw preView = new MissionPreveiw();
				preView.m_emblenUID = emblemUID;
				group.m_preveiwList.Add(preView);
			}

			emblemUID++;
		}
	}

	/// <summary>
	/// Requires CreateMissionRankList first; returns null when no group holds the emblem.
	/// </summary>
	public RankGroup GetMissionRankGroup(uint emblemUID)
	{
		MissionRankListGroup group = null;
		for(int i = 0; i <(int)MISSION_GROUP.eMG_MAX; ++i)
		{
			m_MissionRank.TryGetValue((MISSION_GROUP)i, out group);
			if(group != null)
			{
				for(int j = 0; j < group.m_preveiwList.Count; ++j)
				{
					if(group.m_preveiwList[j].m_emblenUID == emblemUID)
						return group.m_list[j];
				}
			}
		}

		return null;
	}

	public MissionPreveiw GetMissionRankPreviewGroup(uint emblemUID)
	{
		MissionRankListGroup group = null;
		for(int i = 0; i <(int)MISSION_GROUP.eMG_MAX; ++i)
		{
			m_MissionRank.TryGetValue((MISSION_GROUP)i, out group);
			if(group != null)
			{
				for(int j = 0; j < group.m_preveiwList.Count; ++j)
				{
					if(group.m_preveiwList[j].m_emblenUID == emblemUID)
						return group.m_preveiwList[j];
				}
			}
		}
		
		return null;
	}

	private void Update () {
	
	}
}

#endregion
