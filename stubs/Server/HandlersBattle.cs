// Stand-in for the game server: battle mode (Network_MainSceneManager,
// Network_BattleModeSceneManager, Network_BattleModeResultSceneManager, OtherTeamSelectSceneManager,
// PlaySettingSceneManager, HDLSceneManager). Opponents are the other accounts with a team in this
// run; the season is the week (ISO week number), ending next Monday.
using System;
using System.Collections.Generic;
using System.Globalization;

static partial class Handlers
{
	static ushort Season()
	{
		return (ushort)ISOWeek.GetWeekOfYear(DateTime.Now);
	}

	static DateTime SeasonEnd()
	{
		DateTime d = DateTime.Today.AddDays(1);
		while (d.DayOfWeek != DayOfWeek.Monday)
			d = d.AddDays(1);
		return d;
	}

	// BBattleModeCommonTBL (last row): 5 win point, 10 draw point, 15 lose point, 20 winning
	// streak length, 21 streak bonus, 22 revenge bonus
	static int BattleCommon(int column)
	{
		List<string[]> rows = Tables.Rows("BBattleModeCommonTBL");
		return rows.Count == 0 ? 0 : Tables.Int(rows[rows.Count - 1], column);
	}

	static List<Account> BattleRanking()
	{
		List<Account> list = Teams();
		list.Sort((x, y) => y.BattlePoint != x.BattlePoint ? y.BattlePoint.CompareTo(x.BattlePoint) : x.GameIndex.CompareTo(y.GameIndex));
		return list;
	}

	static List<Account> Opponents(Account a)
	{
		return Teams().FindAll(x => x != a);
	}

	// Network_MainSceneManager A_BATTLE_MYRANKING: season type (Network_MainSceneUI: the column of
	// the BATTLEMODE_REWARD row the season's reward comes from; this stand-in's weekly season pays
	// the first), now, season end (OADate), season, team grade, extra, weekly wins, league point, rank
	static void BattleMyRanking(Session s, PacketReader r)
	{
		Account a = s.Account;
		r.ReadUInt16();
		int rank = BattleRanking().IndexOf(a) + 1;
		s.Send(PROTOCAL_TYPE.A_BATTLE_MYRANKING, R().Byte(1).Double(DateTime.Now.ToOADate()).Double(SeasonEnd().ToOADate()).UInt16(Season())
			.Byte(a.RateGrade).Byte(0).Int32(a.BattleWin).Int32(a.BattlePoint).Int32(rank));
	}

	// the grades on the wire are the team grades (TEAM_RATE) the clients told with N_TEAMINFO_RATING
	static void RankRow(Reply p, Account x, int rank)
	{
		p.Byte(x.RateGrade).Byte(x.Team).Int32(x.GameIndex).Int32(rank).Int32(x.BattlePoint).String(x.TeamName);
	}

	// Network_MainSceneManager A_BATTLE_RANKINGLIST: count, (grade, team, game index, rank, league
	// point, team name), 10 a page, pages from 1
	static void BattleRankingList(Session s, PacketReader r)
	{
		ushort page = r.ReadUInt16();
		List<Account> list = BattleRanking();
		int start = Math.Max(0, page - 1) * 10;
		int n = Math.Max(0, Math.Min(10, list.Count - start));
		Reply p = R().Byte(n);
		for (int i = start; i < start + n; i++)
			RankRow(p, list[i], i + 1);
		s.Send(PROTOCAL_TYPE.A_BATTLE_RANKINGLIST, p);
	}

	// Network_MainSceneManager A_BATTLE_MYRANKINGLIST: direction, total, count, rows in rank order:
	// upward (1) page 0 ends with my rank, downward (0) pages start below it
	static void BattleMyRankingList(Session s, PacketReader r)
	{
		byte upDown = r.ReadByte();
		r.ReadUInt16();
		ushort page = r.ReadUInt16();
		List<Account> list = BattleRanking();
		int me = list.IndexOf(s.Account);
		int first = upDown == 1 ? me - page * 10 - 9 : me + 1 + page * 10;
		List<int> rows = new List<int>();
		for (int at = first; at < first + 10; at++)
		{
			if (at >= 0 && at < list.Count)
				rows.Add(at);
		}
		Reply p = R().Byte(upDown).UInt16(list.Count).Byte(rows.Count);
		foreach (int at in rows)
			RankRow(p, list[at], at + 1);
		s.Send(PROTOCAL_TYPE.A_BATTLE_MYRANKINGLIST, p);
	}

	// N_BATTLE_TICKET_REFILL -> E_BATTLE_TICKET_REFILL: result, seconds to next refill, use type
	// (1 new item, 0 count raised), ITEM id, item, count. An account without tickets gets the
	// battle ticket item (effect E_BATTLE_TICKET) once a day, as many as its effect value.
	static void BattleTicketRefill(Session s, PacketReader r)
	{
		Account a = s.Account;
		int next = (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
		string[] ticket = Tables.Rows("BItemTBL").Find(x => Tables.Int(x, Tables.ITEM_EFFECT_CATEGORY) == EFFECT_BATTLE_TICKET);
		int ticketID = Tables.Int(ticket, 0);
		bool have = a.Items.Exists(i => i.ItemID == ticketID && i.Count > 0);
		if (ticket == null || have || a.TicketDay == DateTime.Today)
		{
			s.Send(PROTOCAL_TYPE.E_BATTLE_TICKET_REFILL, R().Byte(1).Int32(next).Byte(0).Int32(0).Int32(0).Byte(0));
			return;
		}
		a.TicketDay = DateTime.Today;
		int count = Math.Max(1, Tables.Int(ticket, Tables.ITEM_EFFECT_VALUE));
		bool bNew;
		Item item = Store.AddItem(a, ticketID, count, out bNew);
		s.Send(PROTOCAL_TYPE.E_BATTLE_TICKET_REFILL, R().Byte(0).Int32(next).Byte(bNew ? 1 : 0).Int32(ticketID).Int32(item.UID).Byte(count));
	}

	/// <summary>The next opponent for a: the other account met least often, with a new match UID.</summary>
	static Account NextOpponent(Account a, out int matchUID)
	{
		matchUID = 0;
		List<Account> list = Opponents(a);
		if (list.Count == 0)
			return null;
		list.Sort((x, y) => a.Battles.FindAll(b => b.EnemyGameIndex == x.GameIndex).Count.CompareTo(a.Battles.FindAll(b => b.EnemyGameIndex == y.GameIndex).Count));
		Account enemy = list[0];
		Match m = new Match();
		m.UID = Store.NewUID();
		m.Battle = true;
		m.EnemyGameIndex = enemy.GameIndex;
		a.Matches[m.UID] = m;
		matchUID = m.UID;
		return enemy;
	}

	// Network_BattleModeSceneManager A_BATTLE_MYINFO, as Network_BattleModeSceneUI.SetMyInfo shows
	// it: win, lose, draw, match score (1000 and the points of the match results), winning streak
	// points, longest winning streak, revenge points, revenge count (no revenge bonus is given
	// here), league point, rank, current winning streak, match count; recent opponents (grade,
	// team, game index, match, team name), then the next opponent (flag 0 when there is one, team,
	// game index, match, team name)
	static void BattleMyInfo(Session s, PacketReader r)
	{
		Account a = s.Account;
		r.ReadUInt16();
		Reply p = R().Int32(a.BattleWin).Int32(a.BattleLose).Int32(a.BattleDraw).Int32(1000 + a.BattleMatchPoint).Int32(a.BattleStreakPoint)
			.UInt16(a.BattleMaxWinning).Int32(0).UInt16(0).Int32(a.BattlePoint).Int32(BattleRanking().IndexOf(a) + 1)
			.UInt16(a.BattleWinning).Int32(a.Battles.Count);
		List<BattleRecord> recent = a.Battles.GetRange(Math.Max(0, a.Battles.Count - 10), Math.Min(10, a.Battles.Count));
		p.Byte(recent.Count);
		foreach (BattleRecord b in recent)
		{
			Account e = Store.ByGameIndex(b.EnemyGameIndex);
			p.Byte(e != null ? e.RateGrade : 0).Byte(e != null ? e.Team : 0).Int32(b.EnemyGameIndex).Int32(b.MatchUID).String(e != null ? e.TeamName : string.Empty);
		}
		NextOpponentFields(p, a);
		s.Send(PROTOCAL_TYPE.A_BATTLE_MYINFO, p);
	}

	static void NextOpponentFields(Reply p, Account a)
	{
		int matchUID;
		Account e = NextOpponent(a, out matchUID);
		if (e == null)
			p.Byte(1).Byte(0).Int32(0).Int32(0).String(string.Empty);
		else
			p.Byte(0).Byte(e.Team).Int32(e.GameIndex).Int32(matchUID).String(e.TeamName);
	}

	// Network_BattleModeSceneManager A_BATTLE_ENEMYSEARCH: flag (0 found), grade, team, game index,
	// match, team name
	static void BattleEnemySearch(Session s, PacketReader r)
	{
		r.ReadUInt16();
		int matchUID;
		Account e = NextOpponent(s.Account, out matchUID);
		if (e == null)
			s.Send(PROTOCAL_TYPE.A_BATTLE_ENEMYSEARCH, R().Byte(1));
		else
			s.Send(PROTOCAL_TYPE.A_BATTLE_ENEMYSEARCH, R().Byte(0).Byte(e.RateGrade).Byte(e.Team).Int32(e.GameIndex).Int32(matchUID).String(e.TeamName));
	}

	// Network_MainSceneManager A_BATTLE_RANDOMENEMY: game index, team name, team, manager type,
	// manager level, stadium level (game index 0: none). The search result popup
	// (Network_MainSceneUI.ActiveSearchResultPopup) shows the last three as the team grade, the
	// battle rank and the league point.
	static void BattleRandomEnemy(Session s, PacketReader r)
	{
		r.ReadByte();
		List<Account> list = Opponents(s.Account);
		if (list.Count == 0)
		{
			s.Send(PROTOCAL_TYPE.A_BATTLE_RANDOMENEMY, R().Int32(0).String(string.Empty).Byte(0).Byte(0).Int32(0).Int32(0));
			return;
		}
		Account e = list[s_Random.Next(list.Count)];
		s.Send(PROTOCAL_TYPE.A_BATTLE_RANDOMENEMY, R().Int32(e.GameIndex).String(e.TeamName).Byte(e.Team)
			.Byte(e.RateGrade).Int32(BattleRanking().IndexOf(e) + 1).Int32(e.BattlePoint));
	}

	// Network_MainSceneManager A_BATTLE_SEARCH_TEAMNAME: team name, error (0 found, 1 none), game
	// index, team, manager type, manager level, stadium level (as A_BATTLE_RANDOMENEMY's)
	static void BattleSearchTeamName(Session s, PacketReader r)
	{
		string name = r.ReadString();
		Account e = Teams().Find(x => x.TeamName == name);
		if (e == null)
			s.Send(PROTOCAL_TYPE.A_BATTLE_SEARCH_TEAMNAME, R().String(name).Byte(1).Int32(0).Byte(0).Byte(0).Int32(0).Int32(0));
		else
			s.Send(PROTOCAL_TYPE.A_BATTLE_SEARCH_TEAMNAME, R().String(name).Byte(0).Int32(e.GameIndex).Byte(e.Team)
				.Byte(e.RateGrade).Int32(BattleRanking().IndexOf(e) + 1).Int32(e.BattlePoint));
	}

	// A_BATTLE_ENEMYLINEUP (Network_Main / Network_BattleMode): count 26, then 15 batter and 11
	// pitcher lineup slots (card type, PLAYERCARD id, slot, position, enchant, accrued enchant,
	// added stats (type, value)), then the team deck
	static void BattleEnemyLineup(Session s, PacketReader r)
	{
		Account e = Store.ByGameIndex(r.ReadInt32());
		Reply p = R().Byte(26);
		for (int i = 0; i < 26; i++)
		{
			byte type = (byte)(i < 15 ? 0 : 1);
			byte slot = (byte)(i < 15 ? i : i - 15);
			Card c = e == null ? null : e.Cards.Find(x => x.Type == type && x.Slot == slot);
			if (c == null)
			{
				p.Byte(type).Int32(0).Byte(slot).Byte(0).Byte(0).Byte(0).Byte(0);
				continue;
			}
			p.Byte(type).Int32(c.CardID).Byte(c.Slot).Byte(c.Position).Byte(c.Enchant).Byte(c.AccrueEnchant);
			int n = 0;
			for (int j = 0; j < 10; j++)
				if (c.AddStat[j] > 0)
					n++;
			p.Byte(n);
			for (int j = 0; j < 10; j++)
				if (c.AddStat[j] > 0)
					p.Byte(j).Byte(c.AddStat[j]);
		}
		p.Int32(e != null ? e.TeamDeck : 0);
		s.Send(PROTOCAL_TYPE.A_BATTLE_ENEMYLINEUP, p);
	}

	// R_BATTLE_ENEMY_INFO (home flag, game index). OtherTeamSelectSceneManager A_BATTLE_ENEMY_INFO:
	// home flag, rank, win, lose, draw, worn uniform item
	static void BattleEnemyInfo(Session s, PacketReader r)
	{
		byte home = r.ReadByte();
		s.Account.BattleHome = home;
		Account e = Store.ByGameIndex(r.ReadInt32());
		if (e == null)
		{
			s.Send(PROTOCAL_TYPE.A_BATTLE_ENEMY_INFO, R().Byte(home).Int32(0).Int32(0).Int32(0).Int32(0).Int32(0));
			return;
		}
		Item uniform = e.Items.Find(i => i.Equip > 0 && Tables.Int(ItemRow(i), Tables.ITEM_CATEGORY) == 1);
		s.Send(PROTOCAL_TYPE.A_BATTLE_ENEMY_INFO, R().Byte(home).Int32(BattleRanking().IndexOf(e) + 1)
			.Int32(e.BattleWin).Int32(e.BattleLose).Int32(e.BattleDraw).Int32(uniform != null ? uniform.ItemID : 0));
	}

	// R_BATTLE_START (season, enemy, match, revenge, ticket). PlaySettingSceneManager
	// A_BATTLE_START: result (0 start, 3 no ticket, else error), next entrance point
	static void BattleStart(Session s, PacketReader r)
	{
		Account a = s.Account;
		r.ReadUInt16();
		int enemy = r.ReadInt32();
		int matchUID = r.ReadInt32();
		byte revenge = r.ReadByte();
		uint ticket = r.ReadUInt32();
		Match m;
		if (!a.Matches.TryGetValue(matchUID, out m))
		{
			m = new Match();
			m.UID = matchUID != 0 ? matchUID : Store.NewUID();
			m.Battle = true;
			m.EnemyGameIndex = enemy;
			a.Matches[m.UID] = m;
		}
		if (Store.ByGameIndex(enemy) == null)
		{
			s.Send(PROTOCAL_TYPE.A_BATTLE_START, R().Byte(1).Int32(0));
			return;
		}
		if (!Store.UseItem(a, (int)ticket))
		{
			s.Send(PROTOCAL_TYPE.A_BATTLE_START, R().Byte(3).Int32(0));
			return;
		}
		m.Ended = false;
		m.HomeAway = a.BattleHome;
		a.CurrentBattle = m.UID;
		s.Send(PROTOCAL_TYPE.A_BATTLE_START, R().Byte(0).Int32(0));
	}

	// R_BATTLE_ENTER_GAME (inning, my score, their score). HDLSceneManager A_BATTLE_ENTER_GAME:
	// result (0), point (total), next entrance point
	static void BattleEnterGame(Session s, PacketReader r)
	{
		r.ReadByte();
		r.ReadByte();
		r.ReadByte();
		s.Send(PROTOCAL_TYPE.A_BATTLE_ENTER_GAME, R().Byte(0).Int32(s.Account.Point).Int32(0));
	}

	// A result's batters (card, result) and pitchers (card, result, stamina left): the pitchers'
	// cards keep the stamina the match left them
	static void ReadStamina(Account a, PacketReader r)
	{
		byte n = r.ReadByte();
		for (int i = 0; i < n; i++)
		{
			r.ReadInt32();
			r.ReadByte();
		}
		n = r.ReadByte();
		for (int i = 0; i < n; i++)
		{
			Card c = a.FindCard(r.ReadInt32());
			r.ReadByte();
			byte stamina = r.ReadByte();
			if (c != null)
				c.Stamina = stamina;
		}
	}

	// R_BATTLE_END (season, home score, away score, batters (card, result), pitchers (card, result,
	// stamina), play count). Network_BattleModeResultSceneManager A_BATTLE_END: check (0), outcome
	// (1 won, 2 lost, 3 draw), play reward, result reward, streak bonus, streak, revenge bonus, then
	// lineup batters, lineup pitchers, inventory batters, inventory pitchers (card, condition, stamina)
	static void BattleEnd(Session s, PacketReader r)
	{
		Account a = s.Account;
		r.ReadUInt16();
		ushort home = r.ReadUInt16();
		ushort away = r.ReadUInt16();
		ReadStamina(a, r);

		Match m;
		if (!a.Matches.TryGetValue(a.CurrentBattle, out m) || m.Ended)
		{
			s.Send(PROTOCAL_TYPE.A_BATTLE_END, R().Byte(2));
			return;
		}
		m.Ended = true;

		// the last R_BATTLE_ENEMY_INFO (the opponent's) tells the opponent's side: 2 away, 1 home
		bool myHome = m.HomeAway == 2;
		int mine = myHome ? home : away;
		int theirs = myHome ? away : home;
		BattleRecord b = new BattleRecord();
		b.EnemyGameIndex = m.EnemyGameIndex;
		b.MatchUID = m.UID;
		b.MyScore = (ushort)mine;
		b.EnemyScore = (ushort)theirs;
		b.Home = myHome;
		byte outcome;
		int resultReward;
		int streakBonus = 0;
		if (mine > theirs)
		{
			outcome = 1;
			b.Result = 0;
			a.BattleWin++;
			a.BattleWinning++;
			a.BattleLosing = 0;
			// the win point of the match count (before this one) modulo 5: columns 5-9
			resultReward = BattleCommon(5 + a.Battles.Count % 5);
			int repeat = BattleCommon(20);
			if (repeat > 0 && a.BattleWinning % repeat == 0)
				streakBonus = BattleCommon(21);
		}
		else if (mine < theirs)
		{
			outcome = 2;
			b.Result = 1;
			a.BattleLose++;
			a.BattleLosing++;
			a.BattleWinning = 0;
			resultReward = BattleCommon(15);
		}
		else
		{
			outcome = 3;
			b.Result = 2;
			a.BattleDraw++;
			resultReward = BattleCommon(10);
		}
		a.Battles.Add(b);
		a.BattleMatchPoint += resultReward;
		a.BattleStreakPoint += streakBonus;
		a.BattleMaxWinning = Math.Max(a.BattleMaxWinning, a.BattleWinning);
		a.BattlePoint += resultReward + streakBonus;
		a.Point += resultReward + streakBonus;

		Reply p = R().Byte(0).Byte(outcome).Int32(streakBonus).Int32(resultReward).Int16(streakBonus).Int16(a.BattleWinning).Int16(0);
		for (byte type = 0; type < 4; type++)
		{
			List<Card> cards = a.Cards.FindAll(c => c.Type == type);
			p.Byte(cards.Count);
			foreach (Card c in cards)
				p.Int32(c.UID).Byte(c.Condition).Byte(c.Stamina);
		}
		s.Send(PROTOCAL_TYPE.A_BATTLE_END, p);
	}

	// Network_BattleModeSceneManager A_BATTLE_HISTORY: count, (game index, my score, their score,
	// result, team, team name, home flag)
	static void BattleHistory(Session s, PacketReader r)
	{
		r.ReadUInt16();
		List<BattleRecord> list = s.Account.Battles;
		int n = Math.Min(list.Count, 20);
		Reply p = R().Byte(n);
		for (int i = list.Count - n; i < list.Count; i++)
		{
			BattleRecord b = list[i];
			Account e = Store.ByGameIndex(b.EnemyGameIndex);
			p.Int32(b.EnemyGameIndex).UInt16(b.MyScore).UInt16(b.EnemyScore).Byte(b.Result).Byte(e != null ? e.Team : 0)
				.String(e != null ? e.TeamName : string.Empty).Byte(b.Home ? 1 : 0);
		}
		s.Send(PROTOCAL_TYPE.A_BATTLE_HISTORY, p);
	}
}
