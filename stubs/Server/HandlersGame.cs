// Stand-in for the game server: matches, league, shop, mail, missions, rankings and payment.
using System;
using System.Collections.Generic;

static partial class Handlers
{
	// ------------------------------------------------------------------ matches

	// R_GAME_START: home, away, home flag, game type (0 exercise, 1 league), round, insurance item,
	// chance item. PlaySettingSceneManager A_GAME_START reads result, match UID, then (exercise) the
	// chance and insurance items used or (league) the insurance and chance items used;
	// LeagueMainSceneManager / LeagueMatchResultSceneManager read the league order.
	static void GameStart(Session s, PacketReader r)
	{
		Account a = s.Account;
		Match m = new Match();
		m.Home = r.ReadByte();
		m.Away = r.ReadByte();
		m.HomeAway = r.ReadByte();
		m.League = r.ReadByte() != 0;
		m.Round = r.ReadByte();
		int insurance = r.ReadInt32();
		int chance = r.ReadInt32();
		m.UID = Store.NewUID();
		if (insurance > 0 && Store.UseItem(a, insurance))
			m.Insurance = insurance;
		if (chance > 0 && Store.UseItem(a, chance))
			m.Chance = chance;

		// one open match per kind
		foreach (Match old in a.Matches.Values)
			if (!old.Battle && old.League == m.League)
				old.Ended = true;
		a.Matches[m.UID] = m;

		if (m.League)
			s.Send(PROTOCAL_TYPE.A_GAME_START, R().Byte(0).Int32(m.UID).Int32(m.Insurance).Int32(m.Chance));
		else
			s.Send(PROTOCAL_TYPE.A_GAME_START, R().Byte(0).Int32(m.UID).Int32(m.Chance).Int32(m.Insurance));
	}

	// N_GAME_RESULT (HDLSceneManager, LeagueMatchResultSceneManager): match UID first, batters
	// (card, result), pitchers (card, result, stamina left: none in an exercise), home and away
	// score last
	static void GameResult(Session s, PacketReader r, byte[] plain)
	{
		int uid = r.ReadInt32();
		Match m;
		if (!s.Account.Matches.TryGetValue(uid, out m) || plain.Length < 6)
			return;
		ReadStamina(s.Account, r);
		m.HomeScore = plain[plain.Length - 2];
		m.AwayScore = plain[plain.Length - 1];
		// the league's result ends with 1, play count, play count, team rate, scores
		if (m.League)
			m.PlayCount = plain[plain.Length - 5];
		m.HaveResult = true;
	}

	/// <summary>+1 won, -1 lost, 0 draw, from the player's side of the match.</summary>
	static int Outcome(Match m)
	{
		int mine = m.HomeAway == 1 ? m.HomeScore : m.AwayScore;
		int theirs = m.HomeAway == 1 ? m.AwayScore : m.HomeScore;
		return Math.Sign(mine - theirs);
	}

	// R_GAME_END (match UID). HDLSceneManager A_GAME_END (exercise): result, lineup batters and
	// pitchers (uid, level, grade, stamina), inventory batters and pitchers (uid, level, grade),
	// entrance point, reward point. LeagueMatchResultSceneManager A_GAME_END (league): result,
	// lineup batters and pitchers (uid, condition, stamina, exp), inventory batters and pitchers
	// (uid, condition, stamina), game point, cash.
	static void GameEnd(Session s, PacketReader r)
	{
		Account a = s.Account;
		int uid = r.ReadInt32();
		Match m;
		if (!a.Matches.TryGetValue(uid, out m) || m.Ended)
		{
			s.Send(PROTOCAL_TYPE.A_GAME_END, R().Byte(1));
			return;
		}
		m.Ended = true;

		int outcome = m.HaveResult ? Outcome(m) : 0;
		int reward = Tables.GameCommon(Tables.eGCOM_FRIENDLY_REWARD_END_BASE)
			+ (outcome > 0 ? Tables.GameCommon(Tables.eGCOM_FRIENDLY_REWARD_END_WIN) : outcome < 0 ? Tables.GameCommon(Tables.eGCOM_FRIENDLY_REWARD_END_LOSE) : 0);
		// a league match pays what LeagueMatchResultScene shows: the LEAGUE_MATCH_RESULT row (0 UID,
		// 1 reward, 2 win, 3 draw, 4 lose bonus, 5 bonus per hand-played count)
		if (m.League)
		{
			string[] row = Tables.Find("BLeagueMatchResultTBL", 330001);
			reward = Tables.Int(row, 1) + Tables.Int(row, outcome > 0 ? 2 : outcome < 0 ? 4 : 3) + m.PlayCount * Tables.Int(row, 5);
		}
		a.Point += reward;

		Reply p = R().Byte(0);
		for (byte type = 0; type < 4; type++)
		{
			List<Card> cards = a.Cards.FindAll(c => c.Type == type);
			p.Byte(cards.Count);
			foreach (Card c in cards)
			{
				if (m.League)
				{
					p.Int32(c.UID).Byte(c.Condition).Byte(c.Stamina);
					if (type < 2)
						p.Float(c.Exp);
				}
				else
				{
					p.Int32(c.UID).Byte(c.Enchant).Byte(CardGrade(c));
					if (type < 2)
						p.Float(c.Stamina);
				}
			}
		}
		if (m.League)
			p.Int32(reward).Int32(0);
		else
			p.Int32(0).Int32(reward);
		s.Send(PROTOCAL_TYPE.A_GAME_END, p);
	}

	static int CardGrade(Card c)
	{
		return Tables.Int(Tables.Find("BPlayerCardTBL", c.CardID), 2);
	}

	// LeagueMatchResultSceneManager A_GAME_REMATCH: result, insurance flag, item used, game point, cash
	static void GameRematch(Session s, PacketReader r)
	{
		Account a = s.Account;
		int uid = r.ReadInt32();
		byte insurance = r.ReadByte();
		int itemUID = r.ReadInt32();
		byte count = r.ReadByte();
		for (int i = 0; i < count; i++)
		{
			Card c = a.FindCard(r.ReadInt32());
			byte stamina = r.ReadByte();
			if (c != null)
				c.Stamina = stamina;
		}

		Match m;
		bool ok = a.Matches.TryGetValue(uid, out m) && (itemUID <= 0 || Store.UseItem(a, itemUID));
		if (ok)
		{
			m.Ended = false;
			m.HaveResult = false;
		}
		s.Send(PROTOCAL_TYPE.A_GAME_REMATCH, R().Byte(ok ? 0 : 1).Byte(insurance).Int32(itemUID).Int32(0).Int32(0));
	}

	// LeagueMatchResultSceneManager A_LEAGUE_REST: lineup batters, lineup pitchers, inventory
	// batters, inventory pitchers, each (uid, condition, stamina) after a day of rest
	static void LeagueRest(Session s, PacketReader r)
	{
		Account a = s.Account;
		Reply p = R();
		for (byte type = 0; type < 4; type++)
		{
			List<Card> cards = a.Cards.FindAll(c => c.Type == type);
			int recover = Tables.GameCommon(type == 0 || type == 2 ? 8 : 9);   // eGCOM_STAMINA_RECOVERY_BATTER / _PITCHER
			p.Byte(cards.Count);
			foreach (Card c in cards)
			{
				c.Stamina = (byte)Math.Min(Tables.MaxStamina(c.CardID), c.Stamina + recover);
				p.Int32(c.UID).Byte(c.Condition).Byte(c.Stamina);
			}
		}
		s.Send(PROTOCAL_TYPE.A_LEAGUE_REST, p);
	}

	// HDLSceneManager A_GAME_BUFF: state (0 bought, 1 not enough), buff, cash, point (totals).
	// GAME_BUFF: 0 UID, 1 InningType, 2 Name, 3 Type, 4 ValueType, 5 Value, 6 CostType (as the shop's
	// buy method: 2 cash, else point), 7 Cost
	static void GameBuff(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte buff = r.ReadByte();
		string[] row = Tables.Find("BGameBuff", buff);
		int cost = Tables.Int(row, 7);
		bool cash = Tables.Int(row, 6) == 2;
		byte state = 1;
		if (row != null && (cash ? a.Cash : a.Point) >= cost)
		{
			if (cash)
				a.Cash -= cost;
			else
				a.Point -= cost;
			state = 0;
		}
		s.Send(PROTOCAL_TYPE.A_GAME_BUFF, R().Byte(state).Byte(buff).Int32(a.Cash).Int32(a.Point));
	}

	// HDLSceneManager A_GAME_ENTRANCE: result, then the entrance item used
	static void GameEntrance(Session s, PacketReader r)
	{
		r.ReadInt32();
		int itemUID = r.ReadInt32();
		if (Store.UseItem(s.Account, itemUID))
			s.Send(PROTOCAL_TYPE.A_GAME_ENTRANCE, R().Byte(0).Int32(itemUID));
		else
			s.Send(PROTOCAL_TYPE.A_GAME_ENTRANCE, R().Byte(1));
	}

	static void GamePitcherThrow(Session s, PacketReader r)
	{
		Card c = s.Account.FindCard(r.ReadInt32());
		byte stamina = r.ReadByte();
		if (c != null)
			c.Stamina = stamina;
	}

	// R_LEAGUE_END: season rank, team batting average, ERA rank, home runs, steals, batter and
	// pitcher season goals met (1 each), then the titles. LeagueResultSceneManager A_LEAGUE_END:
	// season rank, hidden rank (the ERA rank), average (in thousandths), misses (the two season
	// goals not met); read and not used further
	static void LeagueEnd(Session s, PacketReader r)
	{
		byte rank = r.ReadByte();
		float avg = r.ReadFloat();
		byte eraRank = r.ReadByte();
		r.ReadUInt16();
		r.ReadUInt16();
		int goals = r.ReadByte() + r.ReadByte();
		s.Account.LeagueSeasonRank = rank;
		s.Send(PROTOCAL_TYPE.A_LEAGUE_END, R().Int32(rank).Int32(eraRank).Int32((int)Math.Round(avg * 1000)).Int32(Math.Max(0, 2 - goals)));
	}

	// R_LEAGUE_FINAL (again-last-season flag). LeagueEndSceneManager A_LEAGUE_FINAL: reward item,
	// count: the LEAGUE_REWARD row (0 UID, 1 Type, 2 Name, 3 item, 4 count) of type
	// eLET_LEAGUE_END (9). The scene only shows the reward, so it is sent to the mailbox.
	static void LeagueFinal(Session s, PacketReader r)
	{
		r.ReadByte();
		Account a = s.Account;
		string[] row = Tables.Rows("BLeagueRewardTBL").Find(x => Tables.Int(x, 1) == 9);
		int item = Tables.Int(row, 3);
		int count = Tables.Int(row, 4);
		if (item > 0 && count > 0)
			SendMail(a, item, count);
		s.Send(PROTOCAL_TYPE.A_LEAGUE_FINAL, R().Int32(item).Int32(count));
	}

	/// <summary>A gift mail of count ITEM itemID, named after the item.</summary>
	internal static void SendMail(Account a, int itemID, int count)
	{
		Mail m = new Mail();
		m.UID = Store.NewUID();
		m.ItemID = itemID;
		m.Count = count;
		m.Text = Tables.Find("BItemTBL", itemID) != null ? Tables.Find("BItemTBL", itemID)[1] : string.Empty;
		m.Sent = DateTime.Now;
		a.Mails.Add(m);
	}

	// HitLocalSceneManager N_HOMERUNDERBY_RESULT: batter's PLAYERCARD id, best combo, best score
	static void HomerunDerbyResult(Session s, PacketReader r)
	{
		int card = r.ReadInt32();
		int combo = r.ReadUInt16();
		int score = r.ReadInt32();
		if (score > s.Account.HomerunBest)
		{
			s.Account.HomerunBest = score;
			s.Account.HomerunPlayer = card;
		}
		if (combo > s.Account.HomerunCombo)
		{
			s.Account.HomerunCombo = combo;
			s.Account.HomerunComboPlayer = card;
		}
	}

	// ------------------------------------------------------------------ shop

	// ShopSceneManager A_SHOP_LIST: tab, count, product UIDs. Tab 0 lists popular products, tab 4
	// mileage products, the others the open products of that category, by order value.
	static void ShopList(Session s, PacketReader r)
	{
		byte tab = r.ReadByte();
		List<string[]> list = new List<string[]>();
		foreach (string[] row in Tables.Rows("BShopTBL"))
		{
			if (Tables.Int(row, Tables.SHOP_OPEN) != 1)
				continue;
			bool show = tab == 0 ? Tables.Int(row, Tables.SHOP_POPULAR) == 1
				: tab == 4 ? Tables.Int(row, Tables.SHOP_BUYMETHOD) == 3
				: Tables.Int(row, Tables.SHOP_CATEGORY) == tab;
			if (show)
				list.Add(row);
		}
		list.Sort((x, y) => Tables.Int(x, Tables.SHOP_ORDER).CompareTo(Tables.Int(y, Tables.SHOP_ORDER)));
		if (list.Count > 255)
			list.RemoveRange(255, list.Count - 255);

		Reply p = R().Byte(tab).Byte(list.Count);
		foreach (string[] row in list)
			p.UInt32((uint)Tables.Int(row, 0));
		s.Send(PROTOCAL_TYPE.A_SHOP_LIST, p);
	}

	// R_SHOP_BUY (product, price index). ShopSceneManager A_SHOP_BUY: result (0 bought, 1 limit),
	// point, cash, mileage (totals); then E_SHOP_BUY_CARD (cards drawn) or E_SHOP_BUY_ITEM (stacked
	// items raised, new items). Card packs are the products of category 1, as ShopSceneManager
	// shows them. BuyMethod is ShopProductInfo.E_SHOP_BUY_METHOD: 1 point, 2 cash, 3 mileage.
	static void ShopBuy(Session s, PacketReader r)
	{
		Account a = s.Account;
		uint shopUID = r.ReadUInt32();
		byte priceIndex = r.ReadByte();
		string[] row = Tables.Find("BShopTBL", shopUID);
		if (row == null || priceIndex > 2)
		{
			s.Send(PROTOCAL_TYPE.A_SHOP_BUY, R().Byte(1));
			return;
		}

		int count = Tables.Int(row, Tables.SHOP_PRICES + priceIndex * 2);
		int price = Tables.Int(row, Tables.SHOP_PRICES + priceIndex * 2 + 1);
		if (Tables.Int(row, Tables.SHOP_SALE) > 0)
			price = Tables.Int(row, Tables.SHOP_SALE_PRICES + priceIndex);
		int method = Tables.Int(row, Tables.SHOP_BUYMETHOD);
		int have = method == 2 ? a.Cash : method == 3 ? a.Mileage : a.Point;
		if (have < price)
		{
			s.Send(PROTOCAL_TYPE.A_SHOP_BUY, R().Byte(1));
			return;
		}
		if (method == 2) a.Cash -= price;
		else if (method == 3) a.Mileage -= price;
		else a.Point -= price;
		a.Mileage += Tables.Int(row, Tables.SHOP_MILEAGE + priceIndex);

		s.Send(PROTOCAL_TYPE.A_SHOP_BUY, R().Byte(0).Int32(a.Point).Int32(a.Cash).Int32(a.Mileage));

		int itemID = Tables.Int(row, Tables.SHOP_ITEM);
		if (Tables.Int(row, Tables.SHOP_CATEGORY) == 1)
		{
			Reply p = R().Byte(count);
			for (int i = 0; i < count; i++)
			{
				string[] cardRow = RandomCard(-1);
				Card c = Store.NewCard(a, Tables.Int(cardRow, 0), (byte)(IsPitcherCard(cardRow) ? 3 : 2));
				p.Byte(c.Type).Int32(c.UID).Int32(c.CardID).Byte(c.Condition).Byte(c.AccrueEnchant).Byte(c.Stamina);
			}
			s.Send(PROTOCAL_TYPE.E_SHOP_BUY_CARD, p);
		}
		else
		{
			bool bNew;
			Item item = Store.AddItem(a, itemID, count, out bNew);
			if (bNew)
				s.Send(PROTOCAL_TYPE.E_SHOP_BUY_ITEM, R().Byte(0).Byte(1).Int32(item.UID).Int32(item.ItemID).Double(item.Expire).UInt16(item.Count));
			else
				s.Send(PROTOCAL_TYPE.E_SHOP_BUY_ITEM, R().Byte(1).Int32(item.UID).UInt16(count).Byte(0));
		}
	}

	/// <summary>A random PLAYERCARD row, of the given grade when grade >= 0 and one exists.</summary>
	static string[] RandomCard(int grade)
	{
		List<string[]> rows = Tables.Rows("BPlayerCardTBL");
		if (grade >= 0)
		{
			List<string[]> ofGrade = rows.FindAll(x => Tables.Int(x, 2) == grade);
			if (ofGrade.Count > 0)
				rows = ofGrade;
		}
		return rows.Count == 0 ? null : rows[s_Random.Next(rows.Count)];
	}

	/// <summary>PLAYERCARD: 15 PitcherControl, 16 PitcherSpeed; batters have neither.</summary>
	static bool IsPitcherCard(string[] cardRow)
	{
		return Tables.Int(cardRow, 15) > 0 || Tables.Int(cardRow, 16) > 0;
	}

	// ------------------------------------------------------------------ mail

	// MailBoxSceneManager A_MAIL_LIST: page, total, count, then (uid, received, type, text, item,
	// count, hours left of the 7 days)
	static void MailList(Session s, PacketReader r)
	{
		byte page = r.ReadByte();
		byte view = r.ReadByte();
		List<Mail> mails = s.Account.Mails;
		mails.RemoveAll(m => (DateTime.Now - m.Sent).TotalDays >= 7);
		// pages count from 1 (MailBoxSceneManager.m_nPage)
		int start = Math.Max(0, page - 1) * view;
		int n = Math.Max(0, Math.Min(view, mails.Count - start));
		Reply p = R().Byte(page).Int32(mails.Count).Byte(n);
		for (int i = start; i < start + n; i++)
		{
			Mail m = mails[i];
			int hours = Math.Max(0, (int)(7 * 24 - (DateTime.Now - m.Sent).TotalHours));
			p.Int32(m.UID).Byte(m.Received).Byte(m.Type).String(m.Text).Int32(m.ItemID).Int32(m.Count).UInt16(hours);
		}
		s.Send(PROTOCAL_TYPE.A_MAIL_LIST, p);
	}

	// MailBoxSceneManager A_MAIL_DELETE: result, mail
	static void MailDelete(Session s, PacketReader r)
	{
		int uid = r.ReadInt32();
		int removed = s.Account.Mails.RemoveAll(m => m.UID == uid);
		s.Send(PROTOCAL_TYPE.A_MAIL_DELETE, R().Byte(removed > 0 ? 0 : 1).Int32(uid));
	}

	// MailBoxSceneManager A_MAIL_RECV: result, mail, item, item category, received, consumed,
	// count left, equipped, point, inventory item, mail item. Point and cash come as the amount in
	// point; a new inventory item as equipped = 1 with its count in point (a time-limited one: its
	// days, received = 0) and its UID as the mail item; more of a stacked one as consumed = 1 with
	// the count added in count left.
	static void MailRecv(Session s, PacketReader r)
	{
		Account a = s.Account;
		int uid = r.ReadInt32();
		r.ReadInt32();
		r.ReadInt32();
		Mail m = a.Mails.Find(x => x.UID == uid);
		if (m == null || m.Received == 1)
		{
			s.Send(PROTOCAL_TYPE.A_MAIL_RECV, R().Byte(1).Int32(uid).Int32(0).Byte(0).Byte(0).Byte(0).UInt16(0).Byte(0).Int32(0).Int32(0).Int32(0));
			return;
		}
		m.Received = 1;
		string[] row = Tables.Find("BItemTBL", m.ItemID);
		int category = Tables.Int(row, Tables.ITEM_CATEGORY);
		byte received = (byte)(Tables.Int(row, Tables.ITEM_PROPERTY) == 2 ? 0 : 1);
		int point = 0;
		int itemUID = 0;
		int newUID = 0;
		byte consumed = 0, equipped = 0;
		ushort left = 0;
		if (category == 5)
		{
			a.Point += m.Count;
			point = m.Count;
		}
		else if (category == 6)
		{
			a.Cash += m.Count;
			point = m.Count;
		}
		else
		{
			bool bNew;
			Item item = Store.AddItem(a, m.ItemID, m.Count, out bNew);
			if (bNew)
			{
				equipped = 1;
				point = m.Count;
				newUID = item.UID;
			}
			else
			{
				consumed = 1;
				itemUID = item.UID;
				left = (ushort)m.Count;
			}
		}
		s.Send(PROTOCAL_TYPE.A_MAIL_RECV, R().Byte(0).Int32(uid).Int32(m.ItemID).Byte(category).Byte(received).Byte(consumed)
			.UInt16(left).Byte(equipped).Int32(point).Int32(itemUID).Int32(newUID));
	}

	// ------------------------------------------------------------------ missions

	// MISSION rows (BMissionTBL, BDailyMissionTBL, BSingleMissionTBL): 0 element type, 1 UID,
	// 2 name, 3 sub name, 4 description, 5 reward; REWARD: 0 UID, then (item, count) x3
	static string[] FindMission(int uid)
	{
		foreach (string table in new string[] { "BMissionTBL", "BDailyMissionTBL", "BSingleMissionTBL" })
		{
			foreach (string[] row in Tables.Rows(table))
			{
				int type = Tables.Int(row, 0);
				if (type >= 1 && type <= 3 || type == 6 || type == 7)   // MIS_SINGLE, MIS_COLLECT, MIS_DAILY, MIS_ASSIGN, MIS_LINK
					if (Tables.Int(row, 1) == uid)
						return row;
			}
		}
		return null;
	}

	// MissionManager A_MISSION_COMPLETE: result, mission, point reward, emblem count raises
	// (uid, count), new emblem items (uid, item, count). Reward items the reply cannot carry (not
	// point or emblem) go to the mailbox.
	static void MissionComplete(Session s, PacketReader r)
	{
		Account a = s.Account;
		r.ReadByte();
		int uid = r.ReadInt32();
		string[] mission = FindMission(uid);
		if (mission == null)
		{
			s.Send(PROTOCAL_TYPE.A_MISSION_COMPLETE, R().Byte(1).Int32(uid));
			return;
		}

		if (Tables.Int(mission, 0) != 1)   // SINGLE missions repeat
		{
			a.AcceptMissions.Remove(uid);
			if (!a.CompleteMissions.Contains(uid))
				a.CompleteMissions.Add(uid);
		}

		int point = 0;
		Reply raised = R();
		Reply added = R();
		int nRaised = 0, nAdded = 0;
		string[] reward = Tables.Find("BRewardTBL", Tables.Int(mission, 5));
		for (int i = 0; i < 3; i++)
		{
			int itemID = Tables.Int(reward, 1 + i * 2);
			int count = Tables.Int(reward, 2 + i * 2);
			if (itemID <= 0 || count <= 0)
				continue;
			string[] item = Tables.Find("BItemTBL", itemID);
			int category = Tables.Int(item, Tables.ITEM_CATEGORY);
			if (category == 5)
			{
				point += count;
				continue;
			}
			if (category != 4)
			{
				SendMail(a, itemID, count);
				continue;
			}
			bool bNew;
			Item got = Store.AddItem(a, itemID, count, out bNew);
			if (bNew)
			{
				added.Int32(got.UID).Int32(itemID).UInt16(count);
				nAdded++;
			}
			else
			{
				raised.Int32(got.UID).UInt16(count);
				nRaised++;
			}
		}
		a.Point += point;

		Reply p = R().Byte(0).Int32(uid).Int32(point).Byte(nRaised);
		Reply tail = R().Byte(nAdded);
		byte[] body = Concat(p.ToArray(), raised.ToArray(), tail.ToArray(), added.ToArray());
		s.Send(PROTOCAL_TYPE.A_MISSION_COMPLETE, s.ReplyEncrypt(), body);
	}

	static byte[] Concat(params byte[][] parts)
	{
		List<byte> all = new List<byte>();
		foreach (byte[] part in parts)
			all.AddRange(part);
		return all.ToArray();
	}

	// MissionManager A_MISSION_OBTAIN: mission, assign, result
	static void MissionObtain(Session s, PacketReader r)
	{
		int missionID = r.ReadInt32();
		int assignID = r.ReadInt32();
		if (!s.Account.AcceptMissions.Contains(missionID))
			s.Account.AcceptMissions.Add(missionID);
		s.Send(PROTOCAL_TYPE.A_MISSION_OBTAIN, R().Int32(missionID).Int32(assignID).Byte(0));
	}

	// MissionManager A_MISSION_DAILY: result, count, missions: the daily missions (BDailyMissionTBL)
	// not completed yet.
	static void MissionDaily(Session s, PacketReader r)
	{
		Account a = s.Account;
		List<int> daily = new List<int>();
		foreach (string[] row in Tables.Rows("BDailyMissionTBL"))
			if (Tables.Int(row, 0) == 3 && !a.CompleteMissions.Contains(Tables.Int(row, 1)))   // MIS_DAILY
				daily.Add(Tables.Int(row, 1));
		Reply w = R().Byte(0).Byte(daily.Count);
		foreach (int id in daily)
		{
			if (!a.AcceptMissions.Contains(id))
				a.AcceptMissions.Add(id);
			w.Int32(id);
		}
		s.Send(PROTOCAL_TYPE.A_MISSION_DAILY, w);
	}

	// ------------------------------------------------------------------ rankings (accounts of this run)

	static List<Account> Teams()
	{
		return Store.Accounts.FindAll(x => x.Team >= 0);
	}

	/// <summary>A team's rank in list by value: one more than the teams with a higher value, so
	/// equal values share a rank; -1 when the team is not in the list.</summary>
	static int RankOf(List<Account> list, Account a, Func<Account, int> value)
	{
		return list.Contains(a) ? 1 + list.FindAll(x => value(x) > value(a)).Count : -1;
	}

	static List<Account> Sorted(List<Account> list, Func<Account, int> value)
	{
		list.Sort((x, y) => value(y).CompareTo(value(x)));
		return list;
	}

	/// <summary>The points gained since the week (the battle season) began, or since the team was made.</summary>
	static int WeekPoint(Account a)
	{
		if (a.Week != Season())
		{
			a.Week = Season();
			a.WeekStartPoint = a.Point;
		}
		return Math.Max(0, a.Point - a.WeekStartPoint);
	}

	// UI_RankScene A_RANKING_WINNING_LIST: type, rating, my rank, my team name, my rate, my team,
	// my point, count, (rank, team name, team, rate, point). The teams of the team grade asked for
	// (TEAM_RATE, as N_TEAMINFO_RATING told it), ranked by points: all of them (WINNING_RANKTYPE
	// eWR_ALL, 1) or those of this week (eWR_WEEKLY, 2).
	static void RankingWinningList(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte type = r.ReadByte();
		byte rating = r.ReadByte();
		Func<Account, int> point = x => type == 2 ? WeekPoint(x) : x.Point;
		List<Account> list = Sorted(Teams().FindAll(x => x.RateGrade == rating), point);
		Reply p = R().Byte(type).Byte(rating).Int32(RankOf(list, a, point)).String(a.TeamName).Byte(a.RateGrade).Byte(a.Team).Int32(point(a));
		int n = Math.Min(list.Count, 100);
		p.Byte(n);
		for (int i = 0; i < n; i++)
			p.Int32(RankOf(list, list[i], point)).String(list[i].TeamName).Byte(list[i].Team).Byte(list[i].RateGrade).Int32(point(list[i]));
		s.Send(PROTOCAL_TYPE.A_RANKING_WINNING_LIST, p);
	}

	static int EmblemCount(Account a, int emblem)
	{
		int n = 0;
		foreach (Item i in a.Items)
			if (emblem == 0 ? Tables.Int(Tables.Find("BItemTBL", i.ItemID), Tables.ITEM_CATEGORY) == 4 : i.ItemID == emblem)
				n += i.Count;
		return n;
	}

	// UI_RankScene A_RANKING_MYAMBLUM: emblem, my rank, my count
	static void RankingMyAmblum(Session s, PacketReader r)
	{
		int emblem = r.ReadInt32();
		Func<Account, int> count = x => EmblemCount(x, emblem);
		s.Send(PROTOCAL_TYPE.A_RANKING_MYAMBLUM, R().Int32(emblem).Int32(RankOf(Teams(), s.Account, count)).Int32(count(s.Account)));
	}

	// UI_RankScene A_RANKING_AMBLUM_LIST: emblem, my rank, my team name, my team, my count, count,
	// (rank, team name, team, count)
	static void RankingAmblumList(Session s, PacketReader r)
	{
		Account a = s.Account;
		int emblem = r.ReadInt32();
		Func<Account, int> count = x => EmblemCount(x, emblem);
		List<Account> list = Sorted(Teams(), count);
		Reply p = R().Int32(emblem).Int32(RankOf(list, a, count)).String(a.TeamName).Byte(a.Team).Int32(count(a));
		int n = Math.Min(list.Count, 100);
		p.Byte(n);
		for (int i = 0; i < n; i++)
			p.Int32(RankOf(list, list[i], count)).String(list[i].TeamName).Byte(list[i].Team).Int32(count(list[i]));
		s.Send(PROTOCAL_TYPE.A_RANKING_AMBLUM_LIST, p);
	}

	// UI_RankScene A_RANKING_HOMERUN_LIST: type, my rank, my team name, my player, my score, count,
	// (rank, team name, player, score). From N_HOMERUNDERBY_RESULT: the best scores
	// (HOMERUN_RANKTYPE eHR_MAXSCORE, 1) or the best combos (eHR_MAXCOMBO, 2), with their batters'
	// PLAYERCARD ids (RankSceneUI shows the card).
	static void RankingHomerunList(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte type = r.ReadByte();
		Func<Account, int> best = x => type == 2 ? x.HomerunCombo : x.HomerunBest;
		Func<Account, int> player = x => type == 2 ? x.HomerunComboPlayer : x.HomerunPlayer;
		List<Account> list = Sorted(Teams().FindAll(x => best(x) > 0), best);
		Reply p = R().Byte(type).Int32(RankOf(list, a, best)).String(a.TeamName).Int32(player(a)).Int32(best(a));
		int n = Math.Min(list.Count, 100);
		p.Byte(n);
		for (int i = 0; i < n; i++)
			p.Int32(RankOf(list, list[i], best)).String(list[i].TeamName).Int32(player(list[i])).Int32(best(list[i]));
		s.Send(PROTOCAL_TYPE.A_RANKING_HOMERUN_LIST, p);
	}

	// ------------------------------------------------------------------ payment: real money answered unpaid

	// GlobalUIManager A_PAY_START: product, result (nonzero refused), payload. A COMMON_CHARGE row
	// of type 1 (0 UID, 1 Name, 2 Type, 6 GoldCost, 7 Gold, 8 GoldBonus) is the game's own exchange
	// of stars for gold, carried out from the account: E_CHARGE_RESULT (stars spent, gold gained)
	// follows. A real-money product is refused.
	static void PayStart(Session s, PacketReader r)
	{
		Account a = s.Account;
		int uid = r.ReadInt32();
		string[] row = Tables.Find("BCommonChargeTBL", uid);
		int cost = Tables.Int(row, 6);
		if (Tables.Int(row, 2) != 1 || a.Cash < cost)
		{
			s.Send(PROTOCAL_TYPE.A_PAY_START, R().Int32(uid).Byte(1).String(string.Empty));
			return;
		}
		int gold = Tables.Int(row, 7) + Tables.Int(row, 8);
		a.Cash -= cost;
		a.Point += gold;
		s.Send(PROTOCAL_TYPE.A_PAY_START, R().Int32(uid).Byte(0).String(string.Empty));
		s.Send(PROTOCAL_TYPE.E_CHARGE_RESULT, R().Int32(cost).Int32(gold));
	}

	// GlobalUIManager A_PAY_END: two results (nonzero refused)
	static void PayEnd(Session s, PacketReader r)
	{
		s.Send(PROTOCAL_TYPE.A_PAY_END, R().Byte(1).Byte(1));
	}

	// GlobalUIManager A_GOOGLE_START: product, result (nonzero refused), payload
	static void GoogleStart(Session s, PacketReader r)
	{
		int uid = r.ReadInt32();
		s.Send(PROTOCAL_TYPE.A_GOOGLE_START, R().Int32(uid).Byte(1).String(string.Empty));
	}

	// GlobalUIManager A_GOOGLE_END: result (not 0 or 99: refused)
	static void GoogleEnd(Session s, PacketReader r)
	{
		s.Send(PROTOCAL_TYPE.A_GOOGLE_END, R().Byte(1));
	}
}
