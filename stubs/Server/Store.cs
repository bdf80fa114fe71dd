// Stand-in for the game server: what it was told during its run (accounts, teams, cards, items,
// mail, missions, matches and battle records), kept in memory only.
using System;
using System.Collections.Generic;

class Card
{
	public int UID;
	public int CardID;          // PLAYERCARD UID
	public byte Type;           // wire card type: 0 equip batter, 1 equip pitcher, 2 inven batter, 3 inven pitcher
	public byte Slot;
	public byte Position;       // BPLAYER_DEF_POSITION
	public byte Condition = 2;  // BPLAYER_CONDITION_STATE normal
	public byte AccrueEnchant;
	public byte Enchant;
	public float Exp;
	public byte Stamina;        // up to the card's strength (Tables.MaxStamina)
	public byte[] AddStat = new byte[10];
}

class Item
{
	public int UID;
	public int ItemID;          // ITEM UID
	public double Expire;       // OADate, 0 for none
	public byte Equip;          // equip slot + 1, 0 when not worn
	public ushort Count = 1;
}

class Mail
{
	public int UID;
	public byte Received;
	public byte Type;
	public string Text;
	public int ItemID;
	public int Count;
	public DateTime Sent;
}

class Match
{
	public int UID;
	public bool League;
	public bool Battle;
	public byte Home, Away, HomeAway, Round;
	public int Insurance, Chance;
	public int EnemyGameIndex;
	public byte HomeScore, AwayScore;
	public byte PlayCount;      // league: the hand-played count N_GAME_RESULT reports
	public bool HaveResult;
	public bool Ended;
}

class BattleRecord
{
	public int EnemyGameIndex;
	public int MatchUID;
	public ushort MyScore, EnemyScore;
	public byte Result;         // 0 win, 1 lose, 2 draw (as seen by this account)
	public bool Home;
}

class Account
{
	public string LoginName;
	public Guid Key;
	public string UUID;
	public string RalratiaID;
	public int GameIndex;
	public int Point, Cash, Mileage;
	public int Team = -1;       // KBO_TEAM, -1 none
	public string TeamName = string.Empty;
	public int TeamDeck;
	public byte PitcherInven, BatterInven, UniformInven, ItemInven, CouponInven;
	public List<Card> Cards = new List<Card>();
	public List<Item> Items = new List<Item>();
	public List<Mail> Mails = new List<Mail>();
	public List<int> CompleteMissions = new List<int>();
	public List<int> AcceptMissions = new List<int>();
	public Dictionary<int, Match> Matches = new Dictionary<int, Match>();
	public List<BattleRecord> Battles = new List<BattleRecord>();
	public int BattleWin, BattleLose, BattleDraw, BattleWinning, BattleLosing, BattlePoint;
	public int BattleMatchPoint, BattleStreakPoint, BattleMaxWinning;   // the league point's parts; the longest streak
	public int HomerunBest, HomerunPlayer, HomerunCombo, HomerunComboPlayer;
	public int Week, WeekStartPoint;   // the week (battle season) the weekly points count from
	public int Rating;
	public byte RateGrade;
	public int LeagueSeasonRank;
	public DateTime TicketDay;
	public int CurrentBattle;
	public byte BattleHome;
	public Session Session;

	public Card FindCard(int uid)
	{
		return Cards.Find(c => c.UID == uid);
	}

	public Item FindItem(int uid)
	{
		return Items.Find(i => i.UID == uid);
	}
}

static class Store
{
	public static readonly object Lock = new object();
	public static List<Account> Accounts = new List<Account>();
	static int s_NextGameIndex = 1001;
	static int s_NextUID = 1;

	public static int NewUID()
	{
		return s_NextUID++;
	}

	public static Account ByLogin(string loginName, Guid key)
	{
		return Accounts.Find(a => a.LoginName == loginName && a.Key == key);
	}

	public static Account ByGameIndex(int gameIndex)
	{
		return Accounts.Find(a => a.GameIndex == gameIndex);
	}

	public static Account NewAccount(string loginName, Guid key, string uuid)
	{
		Account a = new Account();
		a.LoginName = loginName;
		a.Key = key;
		a.UUID = uuid;
		a.GameIndex = s_NextGameIndex++;
		a.Point = Tables.GameCommon(Tables.eGCOM_DEFAULT_USER_GAMEMONEY);
		a.Cash = Tables.GameCommon(Tables.eGCOM_DEFAULT_USER_CASH);
		a.PitcherInven = (byte)Tables.GameCommon(Tables.eGCOM_TEAMMANAGE_INVENTORY_PITCHER_DEFAULT);
		a.BatterInven = (byte)Tables.GameCommon(Tables.eGCOM_TEAMMANAGE_INVENTORY_HITTER_DEFAULT);
		a.UniformInven = (byte)Tables.GameCommon(Tables.eGCOM_TEAMMANAGE_INVENTORY_UNIFORM_DEFAULT);
		a.ItemInven = (byte)Tables.GameCommon(Tables.eGCOM_TEAMMANAGE_INVENTORY_ITEM_DEFAULT);
		a.CouponInven = (byte)Tables.GameCommon(Tables.eGCOM_TEAMMANAGE_INVENTORY_COUPON_DEFAULT);
		a.Week = System.Globalization.ISOWeek.GetWeekOfYear(DateTime.Now);
		a.WeekStartPoint = a.Point;
		Accounts.Add(a);
		return a;
	}

	/// <summary>
	/// Gives the account the team KBO_TEAM and that team's players as cards: the TEAM row of the
	/// player-base team group, its 9 batters (with their positions) and 5 pitchers in the lineup,
	/// its substitutes after them.
	/// </summary>
	public static void CreateTeam(Account a, int kboTeam, string teamName)
	{
		a.Team = kboTeam;
		a.TeamName = teamName;
		a.TeamDeck = 0;
		a.Cards.Clear();

		string[] team = Tables.Find("BTeamTBL", Tables.TeamUID(0, kboTeam));
		if (team == null)
			return;

		for (int i = 0; i < 9; i++)
			AddCard(a, Tables.Int(team, Tables.TEAM_BATTERS + i * 2), 0, (byte)i, (byte)Tables.Int(team, Tables.TEAM_BATTERS + i * 2 + 1));
		for (int i = 0; i < 5; i++)
			AddCard(a, Tables.Int(team, Tables.TEAM_PITCHERS + i * 2), 1, (byte)i, (byte)Tables.Int(team, Tables.TEAM_PITCHERS + i * 2 + 1));
		for (int i = 0; i < 6; i++)
			AddCard(a, Tables.Int(team, Tables.TEAM_SUB_BATTERS + i), 0, (byte)(9 + i), 100);
		for (int i = 0; i < 6; i++)
			AddCard(a, Tables.Int(team, Tables.TEAM_SUB_PITCHERS + i), 1, (byte)(5 + i), 101);
	}

	static void AddCard(Account a, int player, byte type, byte slot, byte position)
	{
		if (player <= 0)
			return;
		int cardID = Tables.CardForPlayer(player);
		if (cardID == 0)
			return;

		Card c = new Card();
		c.UID = NewUID();
		c.CardID = cardID;
		c.Type = type;
		c.Slot = slot;
		c.Position = position;
		c.Stamina = Tables.MaxStamina(cardID);
		a.Cards.Add(c);
	}

	public static Card NewCard(Account a, int cardID, byte type)
	{
		Card c = new Card();
		c.UID = NewUID();
		c.CardID = cardID;
		c.Type = type;
		c.Slot = (byte)a.Cards.FindAll(x => x.Type == type).Count;
		c.Position = (byte)(type == 3 ? 101 : 100);
		c.Stamina = Tables.MaxStamina(cardID);
		a.Cards.Add(c);
		return c;
	}

	/// <summary>Adds count of ITEM itemID: onto a stack when the item stacks, else as a new item; a
	/// time-limited one (E_TIMELIMIT) is one item whose count is its days, as the shop and the
	/// mailbox show it.</summary>
	public static Item AddItem(Account a, int itemID, int count, out bool bNew)
	{
		string[] row = Tables.Find("BItemTBL", itemID);
		bool stacked = Tables.Int(row, Tables.ITEM_STACKED) == 1;
		bNew = false;
		double expire = 0;
		if (Tables.Int(row, Tables.ITEM_PROPERTY) == 2)
		{
			expire = DateTime.Now.AddDays(count).ToOADate();
			count = 1;
		}
		if (stacked)
		{
			Item have = a.Items.Find(i => i.ItemID == itemID);
			if (have != null)
			{
				have.Count = (ushort)(have.Count + count);
				return have;
			}
		}
		Item item = new Item();
		item.UID = NewUID();
		item.ItemID = itemID;
		item.Count = (ushort)count;
		item.Expire = expire;
		a.Items.Add(item);
		bNew = true;
		return item;
	}

	/// <summary>Uses one of item uid; false when the account has none.</summary>
	public static bool UseItem(Account a, int uid)
	{
		Item item = a.FindItem(uid);
		if (item == null || item.Count == 0)
			return false;
		item.Count--;
		if (item.Count == 0)
			a.Items.Remove(item);
		return true;
	}
}
