// Stand-in for the game server: reads the game's own tables (Resources/TBL/*.txt, one CSV row per
// line, in the column order of the game's B*TBL loaders) for the values the replies are built from.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

static class Tables
{
	static string s_Folder;
	static Dictionary<string, List<string[]>> s_Cache = new Dictionary<string, List<string[]>>();

	public static void Load(string resources)
	{
		s_Folder = Path.Combine(resources, "TBL");
		s_Cache.Clear();
	}

	/// <summary>Every row of TBL/NAME.txt (empty when the file is missing).</summary>
	public static List<string[]> Rows(string name)
	{
		List<string[]> rows;
		if (s_Cache.TryGetValue(name, out rows))
			return rows;

		rows = new List<string[]>();
		string path = Path.Combine(s_Folder, name + ".txt");
		if (File.Exists(path))
		{
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Trim().Length == 0)
					continue;
				rows.Add(line.Split(','));
			}
		}
		else
		{
			Program.Log("table missing: TBL/" + name);
		}
		s_Cache[name] = rows;
		return rows;
	}

	/// <summary>The row whose first column is uid, or null.</summary>
	public static string[] Find(string name, long uid)
	{
		foreach (string[] row in Rows(name))
		{
			long v;
			if (long.TryParse(row[0], out v) && v == uid)
				return row;
		}
		return null;
	}

	public static int Int(string[] row, int column)
	{
		if (row == null || column >= row.Length)
			return 0;
		double v;
		double.TryParse(row[column], NumberStyles.Float, CultureInfo.InvariantCulture, out v);
		return (int)v;
	}

	/// <summary>GameCommonTBL: one row of values indexed by GAMECOMMON_DATA (the last row counts).</summary>
	public static int GameCommon(int index)
	{
		List<string[]> rows = Rows("GameCommonTBL");
		if (rows.Count == 0)
			return 0;
		return Int(rows[rows.Count - 1], index);
	}

	// GAMECOMMON_DATA members used here
	public const int eGCOM_DEFAULT_USER_GAMEMONEY = 0;
	public const int eGCOM_DEFAULT_USER_CASH = 1;
	public const int eGCOM_FRIENDLY_REWARD_END_BASE = 2;
	public const int eGCOM_FRIENDLY_REWARD_END_WIN = 3;
	public const int eGCOM_FRIENDLY_REWARD_END_LOSE = 4;
	public const int eGCOM_TEAMMANAGE_INVENTORY_PITCHER_DEFAULT = 11;
	public const int eGCOM_TEAMMANAGE_INVENTORY_HITTER_DEFAULT = 12;
	public const int eGCOM_TEAMMANAGE_INVENTORY_UNIFORM_DEFAULT = 15;
	public const int eGCOM_TEAMMANAGE_INVENTORY_ITEM_DEFAULT = 16;
	public const int eGCOM_TEAMMANAGE_INVENTORY_COUPON_DEFAULT = 17;

	// ---- PLAYERCARD (BPlayerCardTBL): 0 UID, 1 Kind, 2 Grade, 3 PlayerUID ----
	/// <summary>The card for a player: the id itself when it is a card, else the player's lowest-grade card.</summary>
	public static int CardForPlayer(int id)
	{
		if (Find("BPlayerCardTBL", id) != null)
			return id;

		string[] best = null;
		foreach (string[] row in Rows("BPlayerCardTBL"))
		{
			if (Int(row, 3) != id)
				continue;
			if (best == null || Int(row, 2) < Int(best, 2))
				best = row;
		}
		return best == null ? 0 : Int(best, 0);
	}

	/// <summary>A card's full stamina: its strength (PLAYERCARD column 5, the first common stat).</summary>
	public static byte MaxStamina(int cardID)
	{
		return (byte)Int(Find("BPlayerCardTBL", cardID), 5);
	}

	// ---- TEAM_GROUP (BTeamGroupTBL): 0 UID, then 9 team UIDs by KBO_TEAM ----
	public static int TeamUID(int group, int kboTeam)
	{
		string[] row = Find("BTeamGroupTBL", group);
		if (row == null || kboTeam < 0 || kboTeam > 8)
			return 0;
		return Int(row, 1 + kboTeam);
	}

	// ---- TEAM (BTeamTBL): 0 UID, 1 Year, 2 Team, 3 Name, 4 Gallery, 5 Flag, 6 HomeUniform,
	// 7 AwayUniform, 8 HomeGround, 9-12 states, 13.. 9 (batter, position) pairs, then 5 (pitcher,
	// position) pairs, 6 sub batters, 6 sub pitchers ----
	public const int TEAM_BATTERS = 13;
	public const int TEAM_PITCHERS = TEAM_BATTERS + 18;
	public const int TEAM_SUB_BATTERS = TEAM_PITCHERS + 10;
	public const int TEAM_SUB_PITCHERS = TEAM_SUB_BATTERS + 6;

	// ---- ITEM (BItemTBL): 0 UID, 1 Name, 2 Category, 3 Property, 4 Using, 5 EffectCategory,
	// 6 EffectValue, 7-12 stats, 13 IsStacked, 14 MaxStack ----
	public const int ITEM_CATEGORY = 2;
	public const int ITEM_PROPERTY = 3;
	public const int ITEM_EFFECT_CATEGORY = 5;
	public const int ITEM_EFFECT_VALUE = 6;
	public const int ITEM_STACKED = 13;

	// ---- SHOP (BShopTBL): 0 UID, 1 Category, 2 Name, 3 BuyMethod, 4-9 (count, price) x3,
	// 10 BonusType, 11-16 bonus (item, count) x3, 17 Desc, 18 Icon, 19 IsOpen, 20 isPopular,
	// 21 OrderValue, 22 DestPick, 23 ItemUID, 24 InvenCheckType, 25 Sale, 26-28 sale prices,
	// 29-31 bonus mileage ----
	public const int SHOP_CATEGORY = 1;
	public const int SHOP_BUYMETHOD = 3;
	public const int SHOP_PRICES = 4;
	public const int SHOP_OPEN = 19;
	public const int SHOP_POPULAR = 20;
	public const int SHOP_ORDER = 21;
	public const int SHOP_DESTPICK = 22;
	public const int SHOP_ITEM = 23;
	public const int SHOP_SALE = 25;
	public const int SHOP_SALE_PRICES = 26;
	public const int SHOP_MILEAGE = 29;
}
