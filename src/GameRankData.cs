/*
 * Builds baseball league rankings: team standings by win rate, the user's team ERA rank, per-stat
 * batter and pitcher leaderboards, and a title holder for each of eight categories. Initialize
 * must run first, because every list and array starts null. TeamRankSort should run before any
 * qualified ranking, because GetTeamGame reads team game counts from m_TeamRankList.
 * SetBatterRankList and SetPitcherRankList build the player pools from league teams 0 to 8, other
 * than the user's team, plus the user's equipped cards. BatterRankComparer and PitcherRankComparer
 * then filter those pools per stat and sort them with the comparer classes above GameRankData, and
 * the counting, title-holder and GP lookup methods walk the sorted lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Orders team standings; a negative result puts x first. The tiebreak for the user's team reads
/// the user's team UID from global storage on every comparison.
/// </summary>
internal class TeamRankComparer : IComparer<TeamResult>{
	public int Compare(TeamResult x, TeamResult y) {
		// Descending win rate; on a tie the player's own team comes first, then more wins, then
		// fewer losses.
		if(y.m_Avg.CompareTo(x.m_Avg) == 0)
		{
			// The two UIDs must differ before the user's team is favoured, so comparing a team
			// with itself falls through to the win/loss checks and yields 0.
			if(x.m_teamUID != y.m_teamUID && y.m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
				return 1;
			if(x.m_teamUID != y.m_teamUID && x.m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
				return -1;
			// Example: two teams at .600, one at 6-4 and one at 3-2. More wins puts the 6-4 team
			// first; with equal wins, the team with fewer losses goes first.
			if(y.m_Record.m_Win.CompareTo(x.m_Record.m_Win) == 0)
				return x.m_Record.m_Lose.CompareTo(y.m_Record.m_Lose);
			else
				return y.m_Record.m_Win.CompareTo(x.m_Record.m_Win);
		}
		return y.m_Avg.CompareTo(x.m_Avg);
	}
}

/// <summary>
/// Sorts team season records by ERA ascending, lowest first; GetMyTeamRankToERA uses it.
/// </summary>
internal class TeamERARankComparer : IComparer<PlayerRecord>{
	public int Compare(PlayerRecord x, PlayerRecord y) {
		return x.GetERA().CompareTo(y.GetERA());
	}
}

/// <summary>
/// Descending by total games played; both the batter and the pitcher GAME rankings use it.
/// </summary>
internal class PlayerGameRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES));
	}
}

/// <summary>
/// Descending by the month's GONG_POINT value, whereas the next two comparers read the total
/// record.
/// </summary>
internal class PlayerMonthGPRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT).CompareTo(x.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT));
	}
}

/// <summary>
/// Descending by total GONG_POINT; PlayerTotalGPRankComparer sorts on the same key.
/// </summary>
internal class PlayerSeasonGPRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));
	}
}

internal class PlayerTotalGPRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));
	}
}

/// <summary>
/// Descending by total BATS.
/// </summary>
internal class BatterBatsRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.BATS).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.BATS));
	}
}

/// <summary>
/// Rate stats such as AVG, SLG, OBP and OPS are computed from GetTotalRecord rather than read as a
/// single record value, and sort descending.
/// </summary>
internal class BatterAVGRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecord().GetAVG().CompareTo(x.GetTotalRecord().GetAVG());
	}
}

/// <summary>
/// Descending by total RBI.
/// </summary>
internal class BatterRBIRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.RBI));
	}
}

/// <summary>
/// Descending by total home runs.
/// </summary>
internal class BatterHRRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
	}
}

/// <summary>
/// Descending by successful steals.
/// </summary>
internal class BatterSBRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS));
	}
}

/// <summary>
/// Descending by HIT1 count; the two comparers after it do the same for HIT2 and HIT3.
/// </summary>
internal class Batter1BRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1));
	}
}

internal class Batter2BRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2));
	}
}

internal class Batter3BRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3));
	}
}

internal class BatterSLGRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecord().GetSLG().CompareTo(x.GetTotalRecord().GetSLG());
	}
}

internal class BatterOBPRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecord().GetOBP().CompareTo(x.GetTotalRecord().GetOBP());
	}
}

internal class BatterOPSRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecord().GetOPS().CompareTo(x.GetTotalRecord().GetOPS());
	}
}


/// <summary>
/// Descending by the hit total that GetHits returns on the total record.
/// </summary>
internal class BatterHitRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecord().GetHits().CompareTo(x.GetTotalRecord().GetHits());
	}
}

/// <summary>
/// Descending by outs recorded, written as explicit branches instead of CompareTo; equal outs
/// return 0.
/// </summary>
internal class PitcherInningRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		if(x.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) > y.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS)) {
			return -1;
		} else if(x.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) == y.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS)) {
			return 0;
		} else {
			return 1;
		}
	}
}

internal class PitcherERARankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		// ERA, WHIP, losses, walks and runs sort in ascending order, because lower is better.
		// Every other comparer sorts in descending order.
		return x.GetTotalRecord().GetERA().CompareTo(y.GetTotalRecord().GetERA());
	}
}


/// <summary>
/// Descending by pitcher wins.
/// </summary>
internal class PitcherWinRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.WIN).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.WIN));
	}
}

/// <summary>
/// Ascending by losses, so among pitchers with at least one loss, the one with the fewest comes
/// first.
/// </summary>
internal class PitcherLoseRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return x.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE).CompareTo(y.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE));
	}
}

/// <summary>
/// Descending by saves; the next two comparers sort holds and strikeouts the same way.
/// </summary>
internal class PitcherSaveRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE));
	}
}

internal class PitcherHoldRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD));
	}
}

internal class PitcherSORankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS));
	}
}


/// <summary>
/// Ascending by P_BALLS, so the smallest count ranks first.
/// </summary>
internal class PitcherBBRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return x.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS).CompareTo(y.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS));
	}
}

/// <summary>
/// Ascending by P_RUNS.
/// </summary>
internal class PitcherRunsRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return x.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS).CompareTo(y.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS));
	}
}

/// <summary>
/// Descending by QS count.
/// </summary>
internal class PitcherQSRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return y.GetTotalRecordValue(PLAYERCARD_RECORD.QS).CompareTo(x.GetTotalRecordValue(PLAYERCARD_RECORD.QS));
	}
}

/// <summary>
/// Ascending by WHIP from the total record.
/// </summary>
internal class PitcherWHIPRankComparer : IComparer<PlayerCard>{
	public int Compare(PlayerCard x, PlayerCard y) {
		return x.GetTotalRecord().GetWHIP().CompareTo(y.GetTotalRecord().GetWHIP());
	}
}

/// <summary>
/// Holds the ranking state. Its public lists are rebuilt in place by TeamRankSort and the
/// Set...RankList methods and are read by the other methods afterward.
/// </summary>
public class GameRankData {

	/// <summary>
	/// Standings in rank order after TeamRankSort. The entries are the same TeamResult objects held
	/// in m_GameDataStorage.m_TeamResult, so m_Avg and the rank fields written here show up there
	/// too.
	/// </summary>
	public List<TeamResult> m_TeamRankList = null;
	/// <summary>
	/// Scratch list for GetMyTeamRankToERA, cleared and refilled on every call.
	/// </summary>
	public List<PlayerRecord> m_TeamRecordRankList = null;
	
	/// <summary>
	/// Pool of batters with at least one game, built by SetBatterRankList; every batter ranking
	/// filters from it.
	/// </summary>
	public List<PlayerCard> m_rankBatterList = null;
	/// <summary>
	/// Pool of pitchers with at least one game, built by SetPitcherRankList.
	/// </summary>
	public List<PlayerCard> m_rankPitcherList = null;
	
	/// <summary>
	/// Title holders indexed by BATTER_HOF, sized eBHOF_MAX; a null entry means no holder is set.
	/// </summary>
	public PlayerCard[] m_Batter = null;
	/// <summary>
	/// Title holders indexed by PITCHER_HOF, sized ePHOF_MAX.
	/// </summary>
	public PlayerCard[] m_Pitcher = null;

	void Start () 
	{
	}

	/// <summary>
	/// Must be called before any other method. Calling it again replaces every list and array,
	/// which drops earlier results. Always returns true.
	/// </summary>
	public bool Initialize()
	{
		m_TeamRankList = new List<TeamResult>();
		m_TeamRecordRankList = new List<PlayerRecord>();
		
		m_rankBatterList = new List<PlayerCard>();
		m_rankPitcherList = new List<PlayerCard>();
		
		m_Batter = new PlayerCard[(int)BATTER_HOF.eBHOF_MAX];
		m_Pitcher = new PlayerCard[(int)PITCHER_HOF.ePHOF_MAX];

		return true;
	}

	/// <summary>
	/// Computes each team's win rate, sorts the standings, then assigns ranks, saving each team's
	/// previous rank first.
	/// </summary>
	public void TeamRankSort()
	{
		m_TeamRankList.Clear();
		// Reads exactly the first nine stored team results, so that list must hold at least nine
		// entries.
		List<TeamResult> dataStorage = GlobalData.GetLevelManager().m_GameDataStorage.m_TeamResult;
		
		int myteamUID = (int)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		
		for(int i = 0; i < 9; i++) {

			// Draws are left out of the rate. Example: 6 wins and 4 losses give 0.6. With 0 wins
			// and 0 losses the float division is 0/0, which is NaN and becomes 0 on the next line.
			float f = dataStorage[i].m_Record.m_Win / (float)(dataStorage[i].m_Record.m_Win + dataStorage[i].m_Record.m_Lose); 

			dataStorage[i].m_Avg = float.IsNaN(f) ? 0.0f : f;
			m_TeamRankList.Add(dataStorage[i]);
		}

		m_TeamRankList.Sort(new TeamRankComparer());
		
		// If the first team's average is 0, it equals prevavg, so it keeps this starting rank of
		// 1.
		int rank = 1;
		int count = 0;
		float prevavg = 0;
		
		foreach(TeamResult item in m_TeamRankList)
		{
			// The old rank moves to m_PrevRank before it is overwritten, so two calls without new
			// results leave both fields equal.
			item.m_PrevRank = item.m_CurrRank;
			
			count++;
						
			// Tied averages share a rank, and the next different average takes its list position.
			// Example: .600, .550, .550, .500 get ranks 1, 2, 2, 4. The own-team tiebreak changes
			// the order within a tie but not the shared rank.
			if(item.m_Avg != prevavg)
				rank = count;
				
			item.m_CurrRank = rank;

			prevavg = item.m_Avg;
		}
	}
	
	/// <summary>
	/// Linear search of the last sorted standings. Returns 0 when the team is absent, which
	/// includes every call made before TeamRankSort.
	/// </summary>
	public int GetTeamRank(KBO_TEAM team)
	{
		foreach(TeamResult teamresult in m_TeamRankList) {
			if(teamresult.m_team == team) {
				return teamresult.m_CurrRank;
			}
		}
		
		return 0;
	}
	
	/// <summary>
	/// Converts the stored UID to KBO_TEAM with Utility.GetTeamUID and looks that team up in the
	/// standings.
	/// </summary>
	public int GetMyTeamRank()
	{
		KBO_TEAM myteamuid = Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		return GetTeamRank(myteamuid);
	}

	//나의 팀 ERA 순위를 구한다.
	public int GetMyTeamRankToERA()
	{
		// Other teams' records come from the season player list, which must hold at least nine
		// entries. The user's own record comes from m_MyTeamPlayerCardManager.GetMyTeamRecord
		// instead.
		TeamPlayerData[] playerdata = GlobalData.GetLevelManager().m_GameDataStorage.m_SeasonTeamPlayerList;
		int rank = 0;
		// Starting from float.MaxValue makes the first record move rank to 1.
		float prevavg = float.MaxValue;
		float currentavg = 0.0f;
		
		m_TeamRecordRankList.Clear();
		
		int myteamUID = (int)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		for(int i = 0; i < 9; i++)
		{
			// Entries 0 to 8 of the season list are added, except the user's own team, and then
			// the user's record is added separately.
			if(myteamUID == i)
				continue;
			m_TeamRecordRankList.Add(playerdata[i].m_teamRecord.GetTotalRecord());
		}
		
		PlayerRecord myteamRecord = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetMyTeamRecord();
		
		m_TeamRecordRankList.Add(myteamRecord);
		
		m_TeamRecordRankList.Sort(new TeamERARankComparer());
		
		for(int i = 0; i < m_TeamRecordRankList.Count; i++)
		{
			currentavg = m_TeamRecordRankList[i].GetERA();
			
			// Dense ranking: tied ERAs share a rank, and the next distinct ERA adds only one.
			// Example: ERAs 3.0, 3.5, 3.5, 4.0 give ranks 1, 2, 2, 3.
			if(prevavg != currentavg)
				rank++;
			
			// The user's record is matched with == against the record added above. If the loop
			// ends without a match, the method returns 0.
			if(m_TeamRecordRankList[i] == myteamRecord)
				return rank;
			
			prevavg = currentavg;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Returns games played as wins + draws + losses from m_TeamRankList, so it depends on
	/// TeamRankSort having filled that list; a team not found gives 0. Example: 50-5-45 gives 100.
	/// </summary>
	public int GetTeamGame(uint uid)
	{
		KBO_TEAM team = Utility.GetTeamUID(uid);
		for(int i = 0; i < m_TeamRankList.Count; i++)
		{
			if(m_TeamRankList[i].m_team == team)
				return m_TeamRankList[i].m_Record.m_Win + m_TeamRankList[i].m_Record.m_Draw + m_TeamRankList[i].m_Record.m_Lose;
		}
		
		return 0;
	}
	
	//Team별 id의 playerCanrd 데이터를 가지고 타자를 card에 담는다.
	public void SetBatterRankList()
	{
		// Clears and rebuilds the batter pool on each call, skipping any player with zero games.
		m_rankBatterList.Clear();
		
		PlayerCard playerCard = null;
		TeamPlayerData teamplayerdata = null;
		
		//팀 데이터를 리스트에 담는다.
		int myteamUID = (int)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		for(int i = 0; i < 9; i++) {
			
			//내 팀은 제외
			if(myteamUID == i)
				continue;

			// The loop index is cast to KBO_TEAM, so indexes 0 to 8 serve directly as league team
			// ids.
			teamplayerdata = GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueTeamPlayerData((KBO_TEAM)i);

			//Starter 리스트
			for(int j = 0; j < teamplayerdata.m_StartingBatterList.Length; j++)
			{
				//0경기는 제외
				if(teamplayerdata.m_StartingBatterList[j].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) <= 0)
					continue;

				m_rankBatterList.Add(teamplayerdata.m_StartingBatterList[j]);
			}

			//Sub리스트
			for(int j = 0; j < teamplayerdata.m_SubBatterList.Length; j++)
			{
				//0경기는 제외
				if(teamplayerdata.m_SubBatterList[j].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) <= 0)
					continue;
				
				m_rankBatterList.Add(teamplayerdata.m_SubBatterList[j]);
			}
		}
		
		
		//나의 팀데이터를 리스트에 담는다.
		//Starter 리스트
		int cnt = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
		// The user's batters come only from the equipped batter slot, read by index up to
		// GetPlayerCardCount.
		for(int j = 0; j < cnt; j++) {
			playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, j);
			
			//0경기는 제외
			if(playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) <= 0)
				continue;
			
			
			m_rankBatterList.Add(playerCard);
		}
	}
	
	
	//Team별 id의 playerCanrd 데이터를 가지고 투수를 card에 담는다.
	public void SetPitcherRankList()
	{
		// Same construction as SetBatterRankList, using the starting and sub pitcher lists.
		m_rankPitcherList.Clear();
		
		PlayerCard playerCard = null;
		TeamPlayerData teamplayerdata = null;
		
		//팀 데이터를 리스트에 담는다.
		int myteamUID = (int)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		for(int i = 0; i < 9; i++) {
			
			//내 팀은 제외
			if(myteamUID == i)
				continue;
			
			teamplayerdata = GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueTeamPlayerData((KBO_TEAM)i);
			//Starter 리스트
			for(int j = 0; j < teamplayerdata.m_StartingPitcherList.Length; j++)
			{
				//0경기는 제외
				if(teamplayerdata.m_StartingPitcherList[j].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) <= 0)
					continue;

				m_rankPitcherList.Add(teamplayerdata.m_StartingPitcherList[j]);
			}
			
			//Sub리스트
			for(int j = 0; j < teamplayerdata.m_SubPitcherList.Length; j++)
			{
				//0경기는 제외
				if(teamplayerdata.m_SubPitcherList[j].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) <= 0)
					continue;

				m_rankPitcherList.Add(teamplayerdata.m_SubPitcherList[j]);
			}
		}

		//나의 팀데이터를 리스트에 담는다.
		//Starter 리스트
		int cnt = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
		// The user's pitchers come only from the equipped pitcher slot.
		for(int j = 0; j < cnt; j++) {
			playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, j);
			
			//0경기는 제외
			if(playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) <= 0)
				continue;
			
	
			m_rankPitcherList.Add(playerCard);
		}
	}
	
	/// <summary>
	/// Counts the user's batters whose AVG standing falls within the top rank places among
	/// qualified batters. pos is the 1-based list position and r counts distinct values. The walk
	/// stops at the first new value whose position passes rank, so a tie group that starts inside
	/// the limit is counted whole.
	/// </summary>
	public int IsAVGRankInMyPlayer(int rank)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int count = 0;
		
		List<PlayerCard> ranklist = null;
		
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_AVG, false, out ranklist);	
		
		int r = 0;
		int pos = 0;
		
		// Starting at float.MinValue makes the first entry always count as a new value.
		float prevavg = float.MinValue;
		float avg = 0;
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			pos++;
			avg = ranklist[i].GetTotalRecord().GetAVG();
			
			if(prevavg != avg) 
			{
				r++;
				
				// Example with rank 3 and values .330, .310, .310, .310, .300: the .310 group
				// starts at position 2, so all three count, even the one at position 4. The .300
				// starts a new value at position 5 and ends the walk.
				if(pos > rank)
					return count;
			}
			
			if(r > rank)
				return count;
			
			// A player counts when GetTeamID equals the user's stored team UID.
			if(ranklist[i].GetTeamID() == teamuid)
			{
				count++;
			}
			
			prevavg = avg;
		}
		
		return count;
	}
	
	/// <summary>
	/// Same tie-aware walk as IsAVGRankInMyPlayer, over the RBI ranking with int values.
	/// </summary>
	public int IsRBIRankInMyPlayer(int rank)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int count = 0;
		
		List<PlayerCard> ranklist = null;
		
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_RBI, false, out ranklist);	
		
		int r = 0;
		int pos = 0;
		
		int prevavg = int.MinValue;
		int avg = 0;
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			pos++;
			avg = ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI);
			
			if(prevavg != avg)
			{
				r++;
				
				if(pos > rank)
					return count;
			}
			
			if(r > rank)
				return count;
			
			if(ranklist[i].GetTeamID() == teamuid)
			{
				count++;
			}
			
			prevavg = avg;
		}
		
		return count;
	}
	
	/// <summary>
	/// Same walk over the hit ranking, using GetHits from the total record.
	/// </summary>
	public int IsHITRankInMyPlayer(int rank)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int count = 0;
		
		List<PlayerCard> ranklist = null;
		
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_HIT, false, out ranklist);	
		
		int r = 0;
		int pos = 0;
		
		int prevavg = int.MinValue;
		int avg = 0;
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			pos++;
			avg = ranklist[i].GetTotalRecord().GetHits();
			
			if(prevavg != avg)
			{
				r++;
				
				if(pos > rank)
					return count;
			}
			
			if(r > rank)
				return count;
			
			if(ranklist[i].GetTeamID() == teamuid)
			{
				count++;
			}
			
			prevavg = avg;
		}
		
		return count;
	}
	
	/// <summary>
	/// Same walk over the home-run ranking.
	/// </summary>
	public int IsHRRankInMyPlayer(int rank)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int count = 0;
		
		List<PlayerCard> ranklist = null;
		
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_HR, false, out ranklist);	
		
		int r = 0;
		int pos = 0;
		
		int prevavg = int.MinValue;
		int avg = 0;
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			pos++;

			avg = ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
			
			if(prevavg != avg)
			{
				r++;
				
				if(pos > rank)
					return count;
			}
			
			if(r > rank)
				return count;
			
			if(ranklist[i].GetTeamID() == teamuid)
			{
				count++;
			}
			
			prevavg = avg;
		}
		
		return count;
	}
	
	/// <summary>
	/// Same walk over the stolen-base ranking.
	/// </summary>
	public int IsSBRankInMyPlayer(int rank)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int count = 0;
		
		List<PlayerCard> ranklist = null;
		
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_SB, false, out ranklist);	
		
		int r = 0;
		int pos = 0;
		
		int prevavg = int.MinValue;
		int avg = 0;
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			pos++;
			
			avg = ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
			
			if(prevavg != avg)
			{
				r++;
				
				if(pos > rank)
					return count;
			}
			
			if(r > rank)
				return count;
			
			if(ranklist[i].GetTeamID() == teamuid)
			{
				count++;
			}
			
			prevavg = avg;
		}
		
		return count;
	}
	
	/// <summary>
	/// Same walk over the ascending ERA ranking of qualified pitchers. prevavg starts at
	/// float.MaxValue, so the first entry opens a new value.
	/// </summary>
	public int IsERARankInMyPlayer(int rank)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int count = 0;
		
		List<PlayerCard> ranklist = null;
		
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_ERA, false, out ranklist);	
		
		int r = 0;
		int pos = 0;
		
		float prevavg = float.MaxValue;
		float avg = 0;
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			pos++;
			avg = ranklist[i].GetTotalRecord().GetERA();
			
			if(prevavg != avg)
			{
				r++;
				
				if(pos > rank)
					return count;
			}
			
			if(r > rank)
				return count;
			
			if(ranklist[i].GetTeamID() == teamuid)
			{
				count++;
			}
			
			prevavg = avg;
		}
		
		return count;
	}
	
	/// <summary>
	/// Same walk over the pitcher win ranking.
	/// </summary>
	public int IsWINRankInMyPlayer(int rank)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int count = 0;
		
		List<PlayerCard> ranklist = null;
		
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_WIN, false, out ranklist);	
		
		int r = 0;
		int pos = 0;
		
		int prevavg = int.MinValue;
		int avg = 0;
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			pos++;

			avg = ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN);
			
			if(prevavg != avg)
			{
				r++;
				
				if(pos > rank)
					return count;
			}
			
			if(r > rank)
				return count;
			
			if(ranklist[i].GetTeamID() == teamuid)
			{
				count++;
			}
			
			prevavg = avg;
		}
		
		return count;
	}
	
	/// <summary>
	/// Same walk over the save ranking.
	/// </summary>
	public int IsSAVERankInMyPlayer(int rank)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int count = 0;
		
		List<PlayerCard> ranklist = null;
		
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_SAVE, false, out ranklist);	
		
		int r = 0;
		int pos = 0;
		
		int prevavg = int.MinValue;
		int avg = 0;
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			pos++;
			avg = ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);
			
			if(prevavg != avg)
			{
				r++;
				
				if(pos > rank)
					return count;
			}
			
			if(r > rank)
				return count;
			
			if(ranklist[i].GetTeamID() == teamuid)
			{
				count++;
			}
			
			prevavg = avg;
		}
		
		return count;
	}
	
	/// <summary>
	/// Same walk over the hold ranking.
	/// </summary>
	public int IsHOLDRankInMyPlayer(int rank)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int count = 0;
		
		List<PlayerCard> ranklist = null;
		
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_HOLD, false, out ranklist);	
		
		int r = 0;
		int pos = 0;
		
		int prevavg = int.MinValue;
		int avg = 0;
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			pos++;
			avg = ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOLD);
			
			if(prevavg != avg)
			{
				r++;
				
				if(pos > rank)
					return count;
			}
			
			if(r > rank)
				return count;
			
			if(ranklist[i].GetTeamID() == teamuid)
			{
				count++;
			}
			
			prevavg = avg;
		}
		
		return count;
	}
	
	/// <summary>
	/// Same walk over the strikeout ranking.
	/// </summary>
	public int IsSORankInMyPlayer(int rank)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int count = 0;
		
		List<PlayerCard> ranklist = null;
		
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_SO, false, out ranklist);	
		
		int r = 0;
		int pos = 0;
		
		int prevavg = int.MinValue;
		int avg = 0;
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			pos++;
			avg = ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
			
			if(prevavg != avg)
			{
				r++;
				
				if(pos > rank)
					return count;
			}
			
			if(r > rank)
				return count;
			
			if(ranklist[i].GetTeamID() == teamuid)
			{
				count++;
			}
			
			prevavg = avg;
		}
		
		return count;
	}

	/// <summary>
	/// Fills the title slots for eight categories. Each setter rebuilds its own ranking, so the
	/// pools and the standings should be current. A category whose ranking is empty keeps its old
	/// slot value, so ClearTitleHolder resets the slots beforehand.
	/// </summary>
	public void CalcTitleHolder()
	{
		SetHomerunTitleHolder();
		SetAVGTitleHolder();
		SetRBITitleHolder();
		SetSBTitleHolder();
		SetWinTitleHolder();
		SetERATitleHolder();
		SetSaveTitleHolder();
		SetSOTitleHolder();
	}
	
	/// <summary>
	/// Sets every batter and pitcher title slot to null.
	/// </summary>
	public void ClearTitleHolder()
	{
		for(int i = 0; i < (int)BATTER_HOF.eBHOF_MAX; i++) {
			m_Batter[i] = null;
		}
		
		for(int i = 0; i < (int)PITCHER_HOF.ePHOF_MAX; i++) {
			m_Pitcher[i] = null;
		}
	}
	
	
	/// <summary>
	/// Picks the home-run leader. It walks the tied top group and stops at the first player from
	/// the user's team, so a tied user player takes the title; otherwise the last tied player in
	/// list order holds it. List&lt;T&gt;.Sort is not stable, so the order among ties is not fixed.
	/// </summary>
	void SetHomerunTitleHolder()
	{
		int prev = 0;
		
		List<PlayerCard> ranklist = null;
		
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_HR, false, out ranklist);
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			// A prev of 0 means the leading value is not yet read. The HR filter keeps only
			// players with at least one home run, so the first entry always sets it.
			if(prev == 0)	
				prev =  ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
			
			if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) == prev)
			{
				m_Batter[(int)BATTER_HOF.eBHOF_HR] = ranklist[i];
				
				if(m_Batter[(int)BATTER_HOF.eBHOF_HR].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
					break;
				
			}
			else if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) < prev)
			{
				// The list is descending, so a smaller value means the tied top group has ended.
				break;
			}
		}
	}
	
	/// <summary>
	/// Works like the home-run setter over qualified AVG. The AVG filter allows a .000 average; if
	/// the leader is at 0, prev stays 0 and is re-read on each step, which still matches only zero
	/// entries because the list is descending.
	/// </summary>
	void SetAVGTitleHolder()
	{
		float prev = 0.0f;
		
		List<PlayerCard> ranklist = null;
		
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_AVG, false, out ranklist);
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			if(prev == 0)	
				prev =  ranklist[i].GetTotalRecord().GetAVG();
			
			if(ranklist[i].GetTotalRecord().GetAVG() == prev)
			{
				m_Batter[(int)BATTER_HOF.eBHOF_AVG] = ranklist[i];
				
				if(m_Batter[(int)BATTER_HOF.eBHOF_AVG].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
					break;
				
			}
			else if(ranklist[i].GetTotalRecord().GetAVG() < prev)
			{
				break;
			}
		}
		
	}
	
	/// <summary>
	/// Same leader pick over the RBI ranking.
	/// </summary>
	void SetRBITitleHolder()
	{
		int prev = 0;
		
		List<PlayerCard> ranklist = null;
		
		BatterRankComparer(BATTER_RANK_TYPE.eBRT_RBI, false, out ranklist);
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			if(prev == 0)	
				prev =  ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI);
			
			if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI) == prev)
			{
				m_Batter[(int)BATTER_HOF.eBHOF_RBI] = ranklist[i];
				
				if(m_Batter[(int)BATTER_HOF.eBHOF_RBI].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
					break;
				
			}
			else if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI) < prev)
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Same leader pick over the stolen-base ranking.
	/// </summary>
	void SetSBTitleHolder()
	{
		int prev = 0;

		List<PlayerCard> ranklist = null;

		BatterRankComparer(BATTER_RANK_TYPE.eBRT_SB, false, out ranklist);

		for(int i = 0; i < ranklist.Count; i++)
		{
			if(prev == 0)
				prev =  ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);

			if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS) == prev)
			{
				m_Batter[(int)BATTER_HOF.eBHOF_SB] = ranklist[i];
				
				if(m_Batter[(int)BATTER_HOF.eBHOF_SB].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
					break;
				
			}
			else if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS) < prev)
			{
				break;
			}
		}
		
	}

	
	/// <summary>
	/// Same leader pick over the pitcher win ranking.
	/// </summary>
	void SetWinTitleHolder()
	{
		int prev = 0;
		
		List<PlayerCard> ranklist = null;
		
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_WIN, false, out ranklist);

		for(int i = 0; i < ranklist.Count; i++)
		{
			if(prev == 0)	
				prev =  ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN);
			
			if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN) == prev)
			{
				m_Pitcher[(int)PITCHER_HOF.ePHOF_W] = ranklist[i];
				
				if(m_Pitcher[(int)PITCHER_HOF.ePHOF_W].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
					break;
				
			}
			else if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN) < prev)
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Mirrors the other setters for the ascending ERA list: float.MaxValue marks prev as unset,
	/// and a larger ERA ends the tied lowest group.
	/// </summary>
	void SetERATitleHolder()
	{
		float prev = float.MaxValue;
		
		List<PlayerCard> ranklist = null;
		
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_ERA, false, out ranklist);
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			if(prev == float.MaxValue)	
				prev =  ranklist[i].GetTotalRecord().GetERA();
			
			if(ranklist[i].GetTotalRecord().GetERA() == prev)
			{
				m_Pitcher[(int)PITCHER_HOF.ePHOF_ERA] = ranklist[i];
				
				if(m_Pitcher[(int)PITCHER_HOF.ePHOF_ERA].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
					break;
				
			}
			else if(ranklist[i].GetTotalRecord().GetERA() > prev)
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Same leader pick over the strikeout ranking.
	/// </summary>
	void SetSOTitleHolder()
	{
		int prev = 0;
		
		List<PlayerCard> ranklist = null;
		
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_SO, false, out ranklist);
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			if(prev == 0)	
				prev =  ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
			
			if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS) == prev)
			{
				m_Pitcher[(int)PITCHER_HOF.ePHOF_SO] = ranklist[i];
				
				if(m_Pitcher[(int)PITCHER_HOF.ePHOF_SO].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
					break;
				
			}
			else if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS) < prev)
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Same leader pick over the save ranking.
	/// </summary>
	void SetSaveTitleHolder()
	{
		int prev = 0;
		
		List<PlayerCard> ranklist = null;
		
		PitcherRankComparer(PITCHER_RANK_TYPE.ePRT_SAVE, false, out ranklist);
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			if(prev == 0)	
				prev =  ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);
			
			if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) == prev)
			{
				m_Pitcher[(int)PITCHER_HOF.ePHOF_S] = ranklist[i];
				
				if(m_Pitcher[(int)PITCHER_HOF.ePHOF_S].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
					break;
				
			}
			else if(ranklist[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) < prev)
			{
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Returns the highest season-GP player whose GetDefensePosition equals position, or null if
	/// none matches. The whole season GP ranking is rebuilt on each call.
	/// </summary>
	public PlayerCard GetGPBestPosition(BPLAYER_DEF_POSITION position)
	{
		List<PlayerCard> ranklist = null;
		
		SeasonGPRankComparer(out ranklist);
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			if(ranklist[i].GetDefensePosition() == (int)position)
				return ranklist[i];
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the top of the monthly GP ranking.
	/// </summary>
	public PlayerCard GetMonthGPBestPlayer()
	{
		List<PlayerCard> ranklist = null;
		
		MonthGPRankComparer(out ranklist);
		
		// Returns null if no batter or pitcher has played a game, because the list is empty.
		if(ranklist.Count == 0)
			return null;
		return ranklist[0];
	}
	
	/// <summary>
	/// Returns the highest season-GP player on the given team, or null if the team has none in the
	/// pool.
	/// </summary>
	public PlayerCard GetGPBestPlayer(uint teamUID)
	{
		List<PlayerCard> ranklist = null;
		
		SeasonGPRankComparer(out ranklist);
		
		for(int i = 0; i < ranklist.Count; i++)
		{
			if(ranklist[i].GetTeamID() == teamUID) 
				return ranklist[i];
		}

		return null;
		
	}
	
	
	//월간 기여도 랭킹을 구한다.
	public void MonthGPRankComparer(out List<PlayerCard> rankList)
	{
		// Batters and pitchers are merged into one list. Eligibility is total GAMES > 0 even for
		// the monthly ranking, while the sort key is the month's GONG_POINT.
		rankList = new List<PlayerCard>();

		for(int i = 0; i < m_rankBatterList.Count; i++) {
			
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_M_GP, false, m_rankBatterList[i]))
				rankList.Add(m_rankBatterList[i]);
		}
		
		for(int i = 0; i < m_rankPitcherList.Count; i++) {
			
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_M_GP, false, m_rankPitcherList[i]))
				rankList.Add(m_rankPitcherList[i]);
		}
			
		rankList.Sort(new PlayerMonthGPRankComparer());
	}
	
	//시즌 기여도 랭킹을 구한다.
	public void SeasonGPRankComparer(out List<PlayerCard> rankList)
	{
		// Same merge as the monthly ranking, sorted by total GONG_POINT through
		// PlayerSeasonGPRankComparer.
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_rankBatterList.Count; i++) {
			
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_S_GP, false, m_rankBatterList[i]))
				rankList.Add(m_rankBatterList[i]);
		}
		
		for(int i = 0; i < m_rankPitcherList.Count; i++) {
			
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_S_GP, false, m_rankPitcherList[i]))
				rankList.Add(m_rankPitcherList[i]);
		}

		rankList.Sort(new PlayerSeasonGPRankComparer());
	}
	
	//누적 기여도 랭킹을 구한다.
	public void TotalGPRankComparer(out List<PlayerCard> rankList)
	{
		// Same merge again, sorted by PlayerTotalGPRankComparer.
		rankList = new List<PlayerCard>();

		for(int i = 0; i < m_rankBatterList.Count; i++) {
			
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_T_GP, false, m_rankBatterList[i]))
				rankList.Add(m_rankBatterList[i]);
		}
		
		for(int i = 0; i < m_rankPitcherList.Count; i++) {
			
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_T_GP, false, m_rankPitcherList[i]))
				rankList.Add(m_rankPitcherList[i]);
		}
		
		rankList.Sort(new PlayerTotalGPRankComparer());
	}
	
	/// <summary>
	/// Builds a fresh list from m_rankBatterList, filters it for type, and sorts it with the
	/// matching comparer. A type with no case in the switch leaves the list in pool order.
	/// </summary>
	public void BatterRankComparer(BATTER_RANK_TYPE type, bool myTeam, out List<PlayerCard> rankList)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_rankBatterList.Count; i++)
		{
			// With myTeam set, players from other teams are skipped before the filter runs.
			if(myTeam == true)
				if(m_rankBatterList[i].GetTeamID() != teamuid) //팀명 체크 
					continue;

			
			// myTeam is passed through so that the rate stats use BATS > 0 instead of the
			// games-based qualifier.
			if(BatterRankFilter(type, myTeam, m_rankBatterList[i]))
				rankList.Add(m_rankBatterList[i]);
		}

		switch(type)
		{
		case BATTER_RANK_TYPE.eBRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_BATS :
			rankList.Sort(new BatterBatsRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_AVG :
			rankList.Sort(new BatterAVGRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_RBI :
			rankList.Sort(new BatterRBIRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HR :
			rankList.Sort(new BatterHRRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SB :
			rankList.Sort(new BatterSBRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SINGLE_HIT :
			rankList.Sort(new Batter1BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT :
			rankList.Sort(new Batter2BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT :
			rankList.Sort(new Batter3BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SLG :
			rankList.Sort(new BatterSLGRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_OBP :
			rankList.Sort(new BatterOBPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_OPS :
			rankList.Sort(new BatterOPSRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_M_GP :
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_S_GP :
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HIT :
			rankList.Sort(new BatterHitRankComparer());
			break;
		}
	}
	
	/// <summary>
	/// Decides whether a batter enters the ranking for type. Counting stats need a positive value,
	/// and the GAME and GP types need at least one game. Any type without a case returns false.
	/// </summary>
	bool BatterRankFilter(BATTER_RANK_TYPE type, bool myTeam, PlayerCard playercardData)
	{
		switch(type)
		{
		case BATTER_RANK_TYPE.eBRT_GAME :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_BATS :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_AVG :
			if(myTeam == true)
			{
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0)
					return true;
			}
			else //타석수는 경기수 X 3.1이상
			{
				// League qualifier: BATS must reach the team's games times 3.1. Example: 100 team
				// games give 310.0, so 309 fails and 310 passes. A team missing from
				// m_TeamRankList gives a threshold of 0, so every batter on it passes.
				float cnt = GetTeamGame(playercardData.GetTeamID());
				cnt *= 3.1f;
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= cnt)
					return true;
			}
			break;
		case BATTER_RANK_TYPE.eBRT_RBI :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.RBI) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_HR :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_SB :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_SINGLE_HIT :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_SLG :
			if(myTeam == true)
			{
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0)
					return true;
			}
			else //타석수는 경기수 X 3.1이상
			{
				// Same 3.1-per-game BATS qualifier as for AVG.
				float cnt = GetTeamGame(playercardData.GetTeamID());
				cnt *= 3.1f;
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= cnt)
					return true;
			}
			break;
		case BATTER_RANK_TYPE.eBRT_OBP :
			if(myTeam == true)
			{
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0)
					return true;
			}
			else //타석수는 경기수 X 3.1이상
			{
				// Same 3.1-per-game BATS qualifier as for AVG.
				float cnt = GetTeamGame(playercardData.GetTeamID());
				cnt *= 3.1f;
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= cnt)
					return true;
			}
			break;
		case BATTER_RANK_TYPE.eBRT_OPS :
			if(myTeam == true)
			{
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0)
					return true;
			}
			else //타석수는 경기수 X 3.1이상
			{
				// Same 3.1-per-game BATS qualifier as for AVG.
				float cnt = GetTeamGame(playercardData.GetTeamID());
				cnt *= 3.1f;
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= cnt)
					return true;
			}
			break;
		case BATTER_RANK_TYPE.eBRT_M_GP :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_S_GP :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_T_GP :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				return true;
			break;
		}
		
		return false;
	}
	
	/// <summary>
	/// The pitcher counterpart of BatterRankComparer: it filters m_rankPitcherList for type,
	/// optionally to the user's team only, then sorts with the matching comparer.
	/// </summary>
	public void PitcherRankComparer(PITCHER_RANK_TYPE type, bool myTeam, out List<PlayerCard> rankList)
	{
		uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_rankPitcherList.Count; i++)
		{
			if(myTeam == true)
				if(m_rankPitcherList[i].GetTeamID() != teamuid) //팀명 체크 
					continue;
			
			if(PitcherRankFilter(type, myTeam, m_rankPitcherList[i]))
				rankList.Add(m_rankPitcherList[i]);
		}
		
		switch(type)
		{
		case PITCHER_RANK_TYPE.ePRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_INNING :
			rankList.Sort(new PitcherInningRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_ERA :
			rankList.Sort(new PitcherERARankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WIN :
			rankList.Sort(new PitcherWinRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_LOSE :
			rankList.Sort(new PitcherLoseRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :
			rankList.Sort(new PitcherSaveRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :
			rankList.Sort(new PitcherHoldRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SO :
			rankList.Sort(new PitcherSORankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_BB :
			rankList.Sort(new PitcherBBRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_RUN :
			rankList.Sort(new PitcherRunsRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_QS :
			rankList.Sort(new PitcherQSRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :
			rankList.Sort(new PitcherWHIPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_M_GP :
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_S_GP :
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		}
	}
	
	/// <summary>
	/// Decides whether a pitcher enters the ranking for type, with a positive-value check for
	/// counting stats. ERA and WHIP use an innings qualifier unless myTeam is set, in which case at
	/// least one game is enough.
	/// </summary>
	bool PitcherRankFilter(PITCHER_RANK_TYPE type, bool myTeam, PlayerCard playercardData)
	{
		switch(type)
		{
		case PITCHER_RANK_TYPE.ePRT_GAME :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_INNING :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_ERA :
			if(myTeam == true)
			{
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
					return true;
			}
			else //이닝수는 팀 게임수 이상
			{
				// League qualifier: innings, taken as OUTS / 3 in integer division, must reach the
				// team's games. Example: 299 outs is 99 innings, short of 100 games; 300 outs
				// qualifies.
				int cnt = GetTeamGame(playercardData.GetTeamID());
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) / 3 >= cnt)
					return true;
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_WIN :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.WIN) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_LOSE :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_SO :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_BB :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_RUN :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_QS :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.QS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :
			if(myTeam == true)
			{
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
					return true;
			}
			else //이닝수는 팀 게임수 이상
			{
				// Same OUTS / 3 innings qualifier as for ERA.
				int cnt = GetTeamGame(playercardData.GetTeamID());
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) / 3 >= cnt)
					return true;
			}
			break;
		case PITCHER_RANK_TYPE.ePRT_M_GP :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_S_GP :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_T_GP :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				return true;
			break;
		}
		
		return false;
	}

	void Update ()
	{
	
	}
}
