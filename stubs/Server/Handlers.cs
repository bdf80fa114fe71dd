// Stand-in for the game server: one reply builder per request. Each writes the fields in the order
// the client's handler (named above it) reads them.
using System;
using System.Collections.Generic;

static partial class Handlers
{
	/// <summary>
	/// Dispatches each decoded request to a reply builder by its protocol type. Requests other than
	/// the five login and account-creation types are logged and dropped until the session has an
	/// account. Each builder reads the request's fields from the PacketReader in order, looks up or
	/// changes Account data through Store, and sends one or more replies built by chaining field
	/// writes on a fresh Reply from R(). A successful login or account creation links the Session
	/// and the Account to each other, and the handlers that follow use that link through s.Account.
	/// </summary>
	static Random s_Random = new Random();

	public static void Handle(Session s, PROTOCAL_TYPE type, PacketReader r, byte[] plain)
	{
		if (s.Account == null && !Anonymous(type))
		{
			Program.Log("  ignored: not logged in");
			return;
		}

		switch (type)
		{
			// login chain (LogoSceneManager, TeamCreateSceneManager)
			case PROTOCAL_TYPE.R_GAMEACCOUNT_SEARCH_UUID: GameAccountSearchUUID(s, r); break;
			case PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN: GameAccountLogin(s, r); break;
			case PROTOCAL_TYPE.R_RALRATIAACCOUNT_LOGIN: RalratiaAccountLogin(s, r); break;
			case PROTOCAL_TYPE.R_RALRATIAACCOUNT_CREATE: RalratiaAccountCreate(s, r); break;
			case PROTOCAL_TYPE.R_RALRATIAACCOUNT_UPDATE: RalratiaAccountUpdate(s, r); break;
			case PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE: GameAccountCreate(s, r); break;
			case PROTOCAL_TYPE.R_TEAM_CREATE: TeamCreate(s, r); break;
			case PROTOCAL_TYPE.R_GAME_BASEINFO: GameBaseInfo(s, r); break;
			case PROTOCAL_TYPE.R_TEAM_DELETE: TeamDelete(s, r); break;

			// matches (PlaySetting, LeagueMain, LeagueMatchResult, HDLSceneManager, HitLocal)
			case PROTOCAL_TYPE.R_GAME_START: GameStart(s, r); break;
			case PROTOCAL_TYPE.N_GAME_RESULT: GameResult(s, r, plain); break;
			case PROTOCAL_TYPE.R_GAME_END: GameEnd(s, r); break;
			case PROTOCAL_TYPE.R_GAME_REMATCH: GameRematch(s, r); break;
			case PROTOCAL_TYPE.R_LEAGUE_REST: LeagueRest(s, r); break;
			case PROTOCAL_TYPE.R_GAME_BUFF: GameBuff(s, r); break;
			case PROTOCAL_TYPE.R_GAME_ENTRANCE: GameEntrance(s, r); break;
			case PROTOCAL_TYPE.N_GAME_PITCHER_THROW: GamePitcherThrow(s, r); break;
			case PROTOCAL_TYPE.R_LEAGUE_END: LeagueEnd(s, r); break;
			case PROTOCAL_TYPE.R_LEAGUE_FINAL: LeagueFinal(s, r); break;
			case PROTOCAL_TYPE.N_HOMERUNDERBY_RESULT: HomerunDerbyResult(s, r); break;

			// shop, team cards and items (ShopSceneManager, TeamManagementSceneManager, MyTeamPlayerCardManager)
			case PROTOCAL_TYPE.R_SHOP_LIST: ShopList(s, r); break;
			case PROTOCAL_TYPE.R_SHOP_BUY: ShopBuy(s, r); break;
			case PROTOCAL_TYPE.R_TEAMITEM_USEITEM: TeamItemUseItem(s, r); break;
			case PROTOCAL_TYPE.R_TEAMITEM_USECARD: TeamItemUseCard(s, r); break;
			case PROTOCAL_TYPE.R_TEAMITEM_EQUIP: TeamItemEquip(s, r); break;
			case PROTOCAL_TYPE.R_TEAMITEM_DELETE: TeamItemDelete(s, r); break;
			case PROTOCAL_TYPE.R_RANDOMBOX_OPEN: RandomBoxOpen(s, r); break;
			case PROTOCAL_TYPE.R_TEAMCARD_DELETE: TeamCardDelete(s, r); break;
			case PROTOCAL_TYPE.R_TEAMCARD_EQUIPUPDATE: TeamCardEquipUpdate(s, r); break;
			case PROTOCAL_TYPE.R_TEAMCARD_UPDATE_POSITION: TeamCardUpdatePosition(s, r); break;
			case PROTOCAL_TYPE.R_TEAMCARD_UPDATE_SLOTINDEX: TeamCardUpdateSlotIndex(s, r, plain); break;
			case PROTOCAL_TYPE.R_TEAMCARD_ENCHANT: TeamCardEnchant(s, r); break;
			case PROTOCAL_TYPE.R_TEAMCARD_UPDATEEXP_GABAGECARD: TeamCardUpdateExp(s, r); break;
			case PROTOCAL_TYPE.R_TEAMCARD_MIX: TeamCardMix(s, r); break;
			case PROTOCAL_TYPE.R_TEAMCARD_MIXUP: TeamCardMixUp(s, r); break;
			case PROTOCAL_TYPE.N_TEAMDECK_UPDATE: s.Account.TeamDeck = r.ReadInt32(); break;
			case PROTOCAL_TYPE.N_TEAMINFO_RATING: s.Account.RateGrade = r.ReadByte(); s.Account.Rating = r.ReadInt32(); break;

			// mail, missions, rankings (MailBoxSceneManager, MissionManager, UI_RankScene)
			case PROTOCAL_TYPE.R_MAIL_LIST: MailList(s, r); break;
			case PROTOCAL_TYPE.R_MAIL_DELETE: MailDelete(s, r); break;
			case PROTOCAL_TYPE.R_MAIL_RECV: MailRecv(s, r); break;
			case PROTOCAL_TYPE.R_MISSION_COMPLETE: MissionComplete(s, r); break;
			case PROTOCAL_TYPE.R_MISSION_OBTAIN: MissionObtain(s, r); break;
			case PROTOCAL_TYPE.R_MISSION_DAILY: MissionDaily(s, r); break;
			case PROTOCAL_TYPE.R_RANKING_WINNING_LIST: RankingWinningList(s, r); break;
			case PROTOCAL_TYPE.R_RANKING_MYAMBLUM: RankingMyAmblum(s, r); break;
			case PROTOCAL_TYPE.R_RANKING_AMBLUM_LIST: RankingAmblumList(s, r); break;
			case PROTOCAL_TYPE.R_RANKING_HOMERUN_LIST: RankingHomerunList(s, r); break;

			// battle mode (Network_*SceneManager, OtherTeamSelect, PlaySetting, HDLSceneManager)
			case PROTOCAL_TYPE.R_BATTLE_MYRANKING: BattleMyRanking(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_RANKINGLIST: BattleRankingList(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_MYRANKINGLIST: BattleMyRankingList(s, r); break;
			case PROTOCAL_TYPE.N_BATTLE_TICKET_REFILL: BattleTicketRefill(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_MYINFO: BattleMyInfo(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_ENEMYSEARCH: BattleEnemySearch(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_RANDOMENEMY: BattleRandomEnemy(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_SEARCH_TEAMNAME: BattleSearchTeamName(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_ENEMYLINEUP: BattleEnemyLineup(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_ENEMY_INFO: BattleEnemyInfo(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_START: BattleStart(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_ENTER_GAME: BattleEnterGame(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_END: BattleEnd(s, r); break;
			case PROTOCAL_TYPE.R_BATTLE_HISTORY: BattleHistory(s, r); break;

			// payment (GlobalUIManager): real money answered unpaid; stars exchanged for gold
			case PROTOCAL_TYPE.R_PAY_START: PayStart(s, r); break;
			case PROTOCAL_TYPE.R_PAY_END: PayEnd(s, r); break;
			case PROTOCAL_TYPE.R_GOOGLE_START: GoogleStart(s, r); break;
			case PROTOCAL_TYPE.R_GOOGLE_END: GoogleEnd(s, r); break;

			// notices that expect no answer
			case PROTOCAL_TYPE.N_GAME_SCENE:
			case PROTOCAL_TYPE.N_LEAGUE_START:
			case PROTOCAL_TYPE.N_LEAGUE_CANCEL:
			case PROTOCAL_TYPE.N_LEAGUE_MONTH_MVP:
			case PROTOCAL_TYPE.N_GOOGLE_CONSUME:
				break;

			default:
				Program.Log("  no reply for " + type);
				break;
		}
	}

	static bool Anonymous(PROTOCAL_TYPE type)
	{
		switch (type)
		{
			case PROTOCAL_TYPE.R_GAMEACCOUNT_SEARCH_UUID:
			case PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN:
			case PROTOCAL_TYPE.R_RALRATIAACCOUNT_LOGIN:
			case PROTOCAL_TYPE.R_RALRATIAACCOUNT_CREATE:
			case PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE:
				return true;
		}
		return false;
	}

	static Reply R()
	{
		return new Reply();
	}

	// ------------------------------------------------------------------ login chain

	// LogoSceneManager A_GAMEACCOUNT_SEARCH_UUID: result (0 found), login name, key
	static void GameAccountSearchUUID(Session s, PacketReader r)
	{
		string uuid = r.ReadString();
		Account a = Store.Accounts.Find(x => x.UUID == uuid && x.UUID != string.Empty);
		if (a != null)
			s.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_SEARCH_UUID, R().Byte(0).String(a.LoginName).Guid(a.Key));
		else
			s.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_SEARCH_UUID, R().Byte(1).String(string.Empty).Guid(Guid.Empty));
	}

	// LogoSceneManager A_GAMEACCOUNT_LOGIN: result 0 (team) / 1 (no team yet) with the account
	// fields, 2 unknown account, 3 already connected
	static void GameAccountLogin(Session s, PacketReader r)
	{
		string loginName = r.ReadString();
		Guid key = r.ReadGuid();
		Account a = Store.ByLogin(loginName, key);
		if (a == null)
		{
			s.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, R().Byte(2));
			return;
		}
		if (a.Session != null && a.Session != s && a.Session.Alive())
		{
			s.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, R().Byte(3));
			return;
		}

		s.Account = a;
		a.Session = s;
		s.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, AccountFields(R().Byte(a.Team >= 0 ? 0 : 1), a));
	}

	static Reply AccountFields(Reply reply, Account a)
	{
		return reply.Int32(a.GameIndex).Int32(a.Point).Int32(a.Cash)
			.UInt16(a.Mails.FindAll(m => m.Received == 0).Count)
			.Byte(a.PitcherInven).Byte(a.BatterInven).Byte(a.UniformInven).Byte(a.ItemInven).Byte(a.CouponInven)
			.String(a.TeamName).Int32(a.Mileage);
	}

	// LogoSceneManager A_RALRATIAACCOUNT_LOGIN: result (0 no account, 1 account), key
	static void RalratiaAccountLogin(Session s, PacketReader r)
	{
		string id = r.ReadString();
		Account a = Store.Accounts.Find(x => x.RalratiaID == id);
		if (a != null)
			s.Send(PROTOCAL_TYPE.A_RALRATIAACCOUNT_LOGIN, R().Byte(1).Guid(a.Key));
		else
			s.Send(PROTOCAL_TYPE.A_RALRATIAACCOUNT_LOGIN, R().Byte(0).Guid(Guid.NewGuid()));
	}

	// LogoSceneManager A_RALRATIAACCOUNT_CREATE: result, key of the account made for the live ID
	static void RalratiaAccountCreate(Session s, PacketReader r)
	{
		string id = r.ReadString();
		Account a = Store.NewAccount(id, Guid.NewGuid(), string.Empty);
		a.RalratiaID = id;
		s.Send(PROTOCAL_TYPE.A_RALRATIAACCOUNT_CREATE, R().Byte(0).Guid(a.Key));
	}

	// LogoSceneManager A_RALRATIAACCOUNT_UPDATE: 0 the live ID has another account (its key),
	// 1 linked to this account (login name becomes the live ID)
	static void RalratiaAccountUpdate(Session s, PacketReader r)
	{
		string id = r.ReadString();
		Account other = Store.Accounts.Find(x => x.RalratiaID == id && x != s.Account);
		if (other != null)
		{
			s.Send(PROTOCAL_TYPE.A_RALRATIAACCOUNT_UPDATE, R().Byte(0).Guid(other.Key));
			return;
		}
		s.Account.RalratiaID = id;
		s.Account.LoginName = id;
		s.Send(PROTOCAL_TYPE.A_RALRATIAACCOUNT_UPDATE, R().Byte(1).Guid(s.Account.Key));
	}

	// TeamCreateSceneManager A_GAMEACCOUNT_CREATE: login name, key, team, team name, result
	// (0 made, 1 team name in use), then game index, point, cash, inventory sizes. The new team's
	// base info and play info follow.
	static void GameAccountCreate(Session s, PacketReader r)
	{
		string loginName = r.ReadString();
		Guid key = r.ReadGuid();
		byte team = r.ReadByte();
		r.ReadByte();   // OS version
		r.ReadByte();   // SDK version
		r.ReadByte();   // platform
		string teamName = r.ReadString();
		r.ReadString(); // phone number
		r.ReadString(); // UDID
		string uuid = r.ReadString();

		Account a = Store.ByLogin(loginName, key);
		if (Store.Accounts.Exists(x => x != a && x.Team >= 0 && x.TeamName == teamName))
		{
			s.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_CREATE, R().String(loginName).Guid(key).Byte(team).String(teamName).Byte(1));
			return;
		}
		if (a == null)
			a = Store.NewAccount(loginName, key, uuid);
		a.UUID = uuid;
		Store.CreateTeam(a, team, teamName);
		s.Account = a;
		a.Session = s;

		s.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_CREATE, R().String(loginName).Guid(key).Byte(team).String(teamName).Byte(0)
			.Int32(a.GameIndex).Int32(a.Point).Int32(a.Cash)
			.Byte(a.PitcherInven).Byte(a.BatterInven).Byte(a.UniformInven).Byte(a.ItemInven).Byte(a.CouponInven));
		SendBaseInfo(s);
	}

	// TeamCreateSceneManager A_TEAM_CREATE: result (0 made, 1 name in use, 2 no players), team name, team
	static void TeamCreate(Session s, PacketReader r)
	{
		byte team = r.ReadByte();
		Account a = s.Account;
		Store.CreateTeam(a, team, a.TeamName);
		if (a.Cards.Count == 0)
		{
			s.Send(PROTOCAL_TYPE.A_TEAM_CREATE, R().Byte(2));
			return;
		}
		s.Send(PROTOCAL_TYPE.A_TEAM_CREATE, R().Byte(0).String(a.TeamName).Byte(team));
	}

	// R_GAME_BASEINFO (game index) -> A_GAME_BASEINFO then N_GAME_PLAYINFO
	static void GameBaseInfo(Session s, PacketReader r)
	{
		r.ReadInt32();
		SendBaseInfo(s);
	}

	// LogoSceneManager / TeamCreateSceneManager A_GAME_BASEINFO: team, team name, team deck;
	// N_GAME_PLAYINFO: cards, items (uid, item, equip slot, expiry, worn, count), open matches,
	// completed, accepted and daily missions
	static void SendBaseInfo(Session s)
	{
		Account a = s.Account;
		s.Send(PROTOCAL_TYPE.A_GAME_BASEINFO, R().Byte(a.Team).String(a.TeamName).Int32(a.TeamDeck));

		Reply p = R();
		p.Byte(a.Cards.Count);
		foreach (Card c in a.Cards)
			CardFields(p, c);

		p.Byte(a.Items.Count);
		foreach (Item i in a.Items)
			p.Int32(i.UID).Int32(i.ItemID).Byte(Math.Max(0, i.Equip - 1)).Double(i.Expire).Byte(i.Equip).UInt16(i.Count);

		List<Match> open = new List<Match>();
		foreach (Match m in a.Matches.Values)
			if (!m.Ended && !m.Battle)
				open.Add(m);
		p.Byte(open.Count);
		foreach (Match m in open)
			p.Int32(m.UID).Byte(m.League ? 1 : 0).Byte(m.Insurance > 0 ? 1 : 0);

		p.Byte(a.CompleteMissions.Count);
		foreach (int id in a.CompleteMissions)
			p.Int32(id);
		p.Byte(0);
		p.Byte(a.AcceptMissions.Count);
		foreach (int id in a.AcceptMissions)
			p.Int32(id).Byte(0);

		s.Send(PROTOCAL_TYPE.N_GAME_PLAYINFO, p);
	}

	// card fields as N_GAME_PLAYINFO carries them (MyTeamPlayerCardManager.CreateCard order)
	static void CardFields(Reply p, Card c)
	{
		p.Byte(c.Type).Int32(c.UID).Int32(c.CardID).Byte(c.Slot).Byte(c.Position).Byte(c.Condition)
			.Byte(c.AccrueEnchant).Byte(c.Enchant).Float(c.Exp).Byte(c.Stamina);
		int n = 0;
		for (int i = 0; i < 10; i++)
			if (c.AddStat[i] > 0)
				n++;
		p.Byte(n);
		for (int i = 0; i < 10; i++)
			if (c.AddStat[i] > 0)
				p.Byte(i).Byte(c.AddStat[i]);
	}

	// GameOptionSceneManager A_TEAM_DELETE: result (0 done), the item used
	static void TeamDelete(Session s, PacketReader r)
	{
		int itemUID = r.ReadInt32();
		Account a = s.Account;
		if (!Store.UseItem(a, itemUID))
		{
			s.Send(PROTOCAL_TYPE.A_TEAM_DELETE, R().Byte(1).Int32(itemUID));
			return;
		}
		a.Team = -1;
		a.TeamDeck = 0;
		a.Cards.Clear();
		a.Matches.Clear();
		s.Send(PROTOCAL_TYPE.A_TEAM_DELETE, R().Byte(0).Int32(itemUID));
	}
}
