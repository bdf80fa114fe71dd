// Stand-in for the game server: team cards and items (TeamManagementSceneManager,
// MyTeamPlayerCardManager, ShopSceneManager). Card types on the wire: 0 lineup batter, 1 lineup
// pitcher, 2 inventory batter, 3 inventory pitcher.
using System;
using System.Collections.Generic;

static partial class Handlers
{
	const int EFFECT_CONDITION_UP = 2;
	const int EFFECT_FILL_HEALTH = 3;
	const int EFFECT_PLAYER_CARD_RANDOMBOX = 6;
	const int EFFECT_ITEM_RANDOMBOX = 7;
	const int EFFECT_PITCHAR_INVEN_EXTEND = 8;
	const int EFFECT_BATTER_INVEN_EXTEND = 9;
	const int EFFECT_PLAYER_CARDKIND_RANDOMBOX = 20;
	const int EFFECT_BATTLE_TICKET = 21;

	static string[] ItemRow(Item item)
	{
		return item == null ? null : Tables.Find("BItemTBL", item.ItemID);
	}

	// A_TEAMITEM_USEITEM (TeamManagement / Shop): item, result (0 used), effect category, slots added
	static void TeamItemUseItem(Session s, PacketReader r)
	{
		Account a = s.Account;
		int uid = r.ReadInt32();
		Item item = a.FindItem(uid);
		string[] row = ItemRow(item);
		int effect = Tables.Int(row, Tables.ITEM_EFFECT_CATEGORY);
		int value = Tables.Int(row, Tables.ITEM_EFFECT_VALUE);
		if ((effect != EFFECT_BATTER_INVEN_EXTEND && effect != EFFECT_PITCHAR_INVEN_EXTEND) || !Store.UseItem(a, uid))
		{
			s.Send(PROTOCAL_TYPE.A_TEAMITEM_USEITEM, R().Int32(uid).Byte(1).Byte(effect).Byte(0));
			return;
		}
		if (effect == EFFECT_BATTER_INVEN_EXTEND)
			a.BatterInven = (byte)(a.BatterInven + value);
		else
			a.PitcherInven = (byte)(a.PitcherInven + value);
		s.Send(PROTOCAL_TYPE.A_TEAMITEM_USEITEM, R().Int32(uid).Byte(0).Byte(effect).Byte(value));
	}

	// MyTeamPlayerCardManager A_TEAMITEM_USECARD: card type, card, item, result, effect category,
	// new value (condition or stamina)
	static void TeamItemUseCard(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte type = r.ReadByte();
		int cardUID = r.ReadInt32();
		int itemUID = r.ReadInt32();
		Card c = a.FindCard(cardUID);
		string[] row = ItemRow(a.FindItem(itemUID));
		int effect = Tables.Int(row, Tables.ITEM_EFFECT_CATEGORY);
		int value = Tables.Int(row, Tables.ITEM_EFFECT_VALUE);
		if (c == null || (effect != EFFECT_CONDITION_UP && effect != EFFECT_FILL_HEALTH) || !Store.UseItem(a, itemUID))
		{
			s.Send(PROTOCAL_TYPE.A_TEAMITEM_USECARD, R().Byte(type).Int32(cardUID).Int32(itemUID).Byte(1).Byte(effect).Byte(0));
			return;
		}
		byte result;
		if (effect == EFFECT_CONDITION_UP)
			result = c.Condition = (byte)Math.Min(4, c.Condition + Math.Max(1, value));
		else
			result = c.Stamina = (byte)Math.Min(Tables.MaxStamina(c.CardID), c.Stamina + (value > 0 ? value : 100));
		s.Send(PROTOCAL_TYPE.A_TEAMITEM_USECARD, R().Byte(type).Int32(cardUID).Int32(itemUID).Byte(0).Byte(effect).Byte(result));
	}

	// A_TEAMITEM_EQUIP: category, item, worn flag, slot, result, item taken off from that slot
	static void TeamItemEquip(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte category = r.ReadByte();
		int uid = r.ReadInt32();
		byte equip = r.ReadByte();
		byte slot = r.ReadByte();
		Item item = a.FindItem(uid);
		if (item == null)
		{
			s.Send(PROTOCAL_TYPE.A_TEAMITEM_EQUIP, R().Byte(category).Int32(uid).Byte(equip).Byte(slot).Byte(1).Int32(0));
			return;
		}
		int before = 0;
		if (equip == 1)
		{
			Item worn = a.Items.Find(i => i != item && i.Equip == slot + 1 && Tables.Int(ItemRow(i), Tables.ITEM_CATEGORY) == category);
			if (worn != null)
			{
				worn.Equip = 0;
				before = worn.UID;
			}
			item.Equip = (byte)(slot + 1);
		}
		else
		{
			item.Equip = 0;
		}
		s.Send(PROTOCAL_TYPE.A_TEAMITEM_EQUIP, R().Byte(category).Int32(uid).Byte(equip).Byte(slot).Byte(0).Int32(before));
	}

	// A_TEAMITEM_DELETE: category, item, result
	static void TeamItemDelete(Session s, PacketReader r)
	{
		byte category = r.ReadByte();
		int uid = r.ReadInt32();
		int removed = s.Account.Items.RemoveAll(i => i.UID == uid);
		s.Send(PROTOCAL_TYPE.A_TEAMITEM_DELETE, R().Byte(category).Int32(uid).Byte(removed > 0 ? 0 : 1));
	}

	// R_RANDOMBOX_OPEN (category, box). A card box answers A_RANDOMBOX_CARD: category, box, result,
	// card type, card, PLAYERCARD id, condition, stamina, record bonus. An item box answers
	// A_RANDOMBOX_ITEM: category, box, result, raised flag, raised item, raise, new flag, new item,
	// ITEM id, count, expiry. The card's grade is the box's effect value; the item is a random
	// plain item (category E_ITEM).
	static void RandomBoxOpen(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte category = r.ReadByte();
		int uid = r.ReadInt32();
		Item box = a.FindItem(uid);
		string[] row = ItemRow(box);
		int effect = Tables.Int(row, Tables.ITEM_EFFECT_CATEGORY);
		int value = Tables.Int(row, Tables.ITEM_EFFECT_VALUE);

		if (effect == EFFECT_PLAYER_CARD_RANDOMBOX || effect == EFFECT_PLAYER_CARDKIND_RANDOMBOX)
		{
			string[] cardRow = RandomCard(value);
			if (cardRow == null || !Store.UseItem(a, uid))
			{
				s.Send(PROTOCAL_TYPE.A_RANDOMBOX_CARD, R().Byte(category).Int32(uid).Byte(1).Byte(0).Int32(0).Int32(0).Byte(0).Byte(0).Float(0));
				return;
			}
			Card c = Store.NewCard(a, Tables.Int(cardRow, 0), (byte)(IsPitcherCard(cardRow) ? 3 : 2));
			s.Send(PROTOCAL_TYPE.A_RANDOMBOX_CARD, R().Byte(category).Int32(uid).Byte(0).Byte(c.Type).Int32(c.UID).Int32(c.CardID)
				.Byte(c.Condition).Byte(c.Stamina).Float(c.Exp));
			return;
		}

		// an item box gives a coupon (ItemInfo.E_ITEM_CATEGORY.E_COUPON), the items the team item screen lists
		List<string[]> items = Tables.Rows("BItemTBL").FindAll(x => Tables.Int(x, Tables.ITEM_CATEGORY) == 3 && Tables.Int(x, Tables.ITEM_EFFECT_CATEGORY) != EFFECT_ITEM_RANDOMBOX);
		if (effect != EFFECT_ITEM_RANDOMBOX || items.Count == 0 || !Store.UseItem(a, uid))
		{
			s.Send(PROTOCAL_TYPE.A_RANDOMBOX_ITEM, R().Byte(category).Int32(uid).Byte(1).Byte(0).Int32(0).UInt16(0).Byte(0).Int32(0).Int32(0).UInt16(0).Double(0));
			return;
		}
		int itemID = Tables.Int(items[s_Random.Next(items.Count)], 0);
		int count = Math.Max(1, value);
		bool bNew;
		Item got = Store.AddItem(a, itemID, count, out bNew);
		if (bNew)
			s.Send(PROTOCAL_TYPE.A_RANDOMBOX_ITEM, R().Byte(category).Int32(uid).Byte(0).Byte(0).Int32(0).UInt16(0)
				.Byte(1).Int32(got.UID).Int32(itemID).UInt16(got.Count).Double(got.Expire));
		else
			s.Send(PROTOCAL_TYPE.A_RANDOMBOX_ITEM, R().Byte(category).Int32(uid).Byte(0).Byte(1).Int32(got.UID).UInt16(count)
				.Byte(0).Int32(0).Int32(itemID).UInt16(got.Count).Double(got.Expire));
	}

	// A_TEAMCARD_DELETE: type, card, result
	static void TeamCardDelete(Session s, PacketReader r)
	{
		byte type = r.ReadByte();
		int uid = r.ReadInt32();
		int removed = s.Account.Cards.RemoveAll(c => c.UID == uid);
		s.Send(PROTOCAL_TYPE.A_TEAMCARD_DELETE, R().Byte(type).Int32(uid).Byte(removed > 0 ? 0 : 1));
	}

	// R_TEAMCARD_EQUIPUPDATE (inventory type, card, lineup type, card, index, position): the
	// inventory card takes the lineup slot and the lineup card goes to the inventory.
	// A_TEAMCARD_EQUIPUPDATE: inventory type, card, lineup type, card, index, position, result (the
	// client finds each card in its list by that type and swaps them on the lineup type)
	static void TeamCardEquipUpdate(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte invenType = r.ReadByte();
		int invenUID = r.ReadInt32();
		byte lineupType = r.ReadByte();
		int lineupUID = r.ReadInt32();
		byte index = r.ReadByte();
		byte position = r.ReadByte();

		Card inven = a.FindCard(invenUID);
		Card lineup = a.FindCard(lineupUID);
		byte result = 1;
		if (inven != null)
		{
			if (lineup != null)
			{
				lineup.Type = inven.Type;
				lineup.Slot = inven.Slot;
				lineup.Position = inven.Position;
			}
			inven.Type = lineupType;
			inven.Slot = index;
			inven.Position = position;
			result = 0;
		}
		s.Send(PROTOCAL_TYPE.A_TEAMCARD_EQUIPUPDATE, R().Byte(invenType).Int32(invenUID).Byte(lineupType).Int32(lineupUID).Byte(index).Byte(position).Byte(result));
	}

	// A_TEAMCARD_UPDATE_POSITION: type, card, new position, other card, its new position, result
	static void TeamCardUpdatePosition(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte type = r.ReadByte();
		int uid = r.ReadInt32();
		byte position = r.ReadByte();
		int otherUID = r.ReadInt32();
		byte otherPosition = r.ReadByte();
		Card c = a.FindCard(uid);
		Card other = a.FindCard(otherUID);
		if (c != null)
			c.Position = position;
		if (other != null)
			other.Position = otherPosition;
		s.Send(PROTOCAL_TYPE.A_TEAMCARD_UPDATE_POSITION, R().Byte(type).Int32(uid).Byte(position).Int32(otherUID).Byte(otherPosition).Byte(c != null ? 0 : 1));
	}

	// R_TEAMCARD_UPDATE_SLOTINDEX: type, card, new index, new position, other card, its new index
	// (and position when both cards are given). A_TEAMCARD_UPDATE_SLOTINDEX: type, card, index,
	// position, other card, index, position, result
	static void TeamCardUpdateSlotIndex(Session s, PacketReader r, byte[] plain)
	{
		Account a = s.Account;
		byte type = r.ReadByte();
		int uid = r.ReadInt32();
		byte index = r.ReadByte();
		byte position = r.ReadByte();
		int otherUID = r.ReadInt32();
		byte otherIndex = r.ReadByte();
		byte otherPosition = plain.Length > 12 ? r.ReadByte() : (byte)0;
		Card c = a.FindCard(uid);
		Card other = a.FindCard(otherUID);
		if (c != null)
		{
			c.Slot = index;
			c.Position = position;
		}
		if (other != null)
		{
			other.Slot = otherIndex;
			other.Position = otherPosition;
		}
		s.Send(PROTOCAL_TYPE.A_TEAMCARD_UPDATE_SLOTINDEX, R().Byte(type).Int32(uid).Byte(index).Byte(position)
			.Int32(otherUID).Byte(otherIndex).Byte(otherPosition).Byte(c != null ? 0 : 1));
	}

	// R_TEAMCARD_ENCHANT (type, card, stat, item): the card's RULE_ENCHANT cost is paid in points.
	// A_TEAMCARD_ENCHANT: type, card, stat, item, result, success flag (1: the stat and the enchant
	// rise), enchant, point. The accrued enchant is what a card brought from before its upgrade mix.
	static void TeamCardEnchant(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte type = r.ReadByte();
		int uid = r.ReadInt32();
		byte stat = r.ReadByte();
		int itemUID = r.ReadInt32();
		Card c = a.FindCard(uid);
		if (c == null || stat >= 10 || (itemUID > 0 && !Store.UseItem(a, itemUID)))
		{
			s.Send(PROTOCAL_TYPE.A_TEAMCARD_ENCHANT, R().Byte(type).Int32(uid).Byte(0).Int32(itemUID).Byte(1).Byte(stat).Byte(0).Int32(a.Point));
			return;
		}
		// BRuleEnchant (cost in column 3): each kind's costs by enchant from its first row
		int[] firstRow = { 0, 2, 5, 10, 15, 25 };
		int kind = Tables.Int(Tables.Find("BPlayerCardTBL", c.CardID), 1) - 2;
		List<string[]> rules = Tables.Rows("BRuleEnchant");
		if (kind >= 0 && kind < firstRow.Length && firstRow[kind] + c.Enchant < rules.Count)
			a.Point -= Tables.Int(rules[firstRow[kind] + c.Enchant], 3);
		c.AddStat[stat]++;
		c.Enchant++;
		c.Exp = 0;
		s.Send(PROTOCAL_TYPE.A_TEAMCARD_ENCHANT, R().Byte(type).Int32(uid).Byte(stat).Int32(itemUID).Byte(0).Byte(1).Byte(c.Enchant).Int32(a.Point));
	}

	// R_TEAMCARD_UPDATEEXP_GABAGECARD (count, (type, card), target type, target): the cards are
	// used up and the target gains GAME_COMMON eGCOM_ENCHANT_PLAYERGRADE<grade>_CHANGEEXP for each.
	// A_TEAMCARD_UPDATEEXP_GABAGECARD: count, (type, card), target type, target, result, exp gained
	static void TeamCardUpdateExp(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte count = r.ReadByte();
		Reply used = R();
		float gain = 0;
		for (int i = 0; i < count; i++)
		{
			byte type = r.ReadByte();
			int uid = r.ReadInt32();
			used.Byte(type).Int32(uid);
			Card c = a.FindCard(uid);
			if (c != null)
			{
				gain += Tables.GameCommon(21 + Math.Max(0, Math.Min(9, CardGrade(c) - 1)));
				a.Cards.Remove(c);
			}
		}
		byte targetType = r.ReadByte();
		int targetUID = r.ReadInt32();
		Card target = a.FindCard(targetUID);
		if (target != null)
			target.Exp += gain;
		byte[] tail = R().Byte(targetType).Int32(targetUID).Byte(target != null ? 0 : 1).Float(target != null ? gain : 0).ToArray();
		s.Send(PROTOCAL_TYPE.A_TEAMCARD_UPDATEEXP_GABAGECARD, s.ReplyEncrypt(), Concat(new byte[] { count }, used.ToArray(), tail));
	}

	// R_TEAMCARD_MIX (count, (type, card), star flag): the cards are used up for one random card of
	// the best grade among them. A_TEAMCARD_MIX: count, (type, card), star used, result, point spent,
	// cash spent, new card type, card, PLAYERCARD id, condition, stamina
	static void TeamCardMix(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte count = r.ReadByte();
		Reply used = R();
		int grade = 0;
		bool pitcher = false;
		List<Card> cards = new List<Card>();
		for (int i = 0; i < count; i++)
		{
			byte type = r.ReadByte();
			int uid = r.ReadInt32();
			used.Byte(type).Int32(uid);
			Card c = a.FindCard(uid);
			if (c != null)
			{
				cards.Add(c);
				grade = Math.Max(grade, CardGrade(c));
				pitcher = c.Type == 1 || c.Type == 3;
			}
		}
		byte star = r.ReadByte();

		string[] cardRow = RandomCard(grade);
		Reply tail;
		if (cards.Count == 0 || cardRow == null)
		{
			tail = R().Byte(star).Byte(1).Int32(0).Int32(0).Byte(0).Int32(0).Int32(0).Byte(0).Byte(0);
		}
		else
		{
			foreach (Card c in cards)
				a.Cards.Remove(c);
			Card n = Store.NewCard(a, Tables.Int(cardRow, 0), (byte)(IsPitcherCard(cardRow) ? 3 : 2));
			tail = R().Byte(star).Byte(0).Int32(0).Int32(0).Byte(n.Type).Int32(n.UID).Int32(n.CardID).Byte(n.Condition).Byte(n.Stamina);
		}
		s.Send(PROTOCAL_TYPE.A_TEAMCARD_MIX, s.ReplyEncrypt(), Concat(new byte[] { count }, used.ToArray(), tail.ToArray()));
	}

	// R_TEAMCARD_MIXUP (type, card, type, material, star flag): the RULE_MIXUP cost of the card's
	// kind is paid in points (or stars with the flag), the material is used up; the card becomes a
	// random card (batter or pitcher as it was) one grade higher when there is one. A_TEAMCARD_MIXUP:
	// type, card, type, material, kind, result, upgraded flag, new card type, card, PLAYERCARD id,
	// accrued enchant, stamina, condition, 10 added stats, point, cash (totals)
	static void TeamCardMixUp(Session s, PacketReader r)
	{
		Account a = s.Account;
		byte t1 = r.ReadByte();
		int c1 = r.ReadInt32();
		byte t2 = r.ReadByte();
		int c2 = r.ReadInt32();
		byte star = r.ReadByte();
		Card card = a.FindCard(c1);
		Card material = a.FindCard(c2);
		Reply p = R().Byte(t1).Int32(c1).Byte(t2).Int32(c2);
		if (card == null || material == null)
		{
			p.Byte(0).Byte(1).Byte(0).Byte(0).Int32(0).Int32(0).Byte(0).Byte(0).Byte(0);
			for (int i = 0; i < 10; i++)
				p.Byte(0);
			s.Send(PROTOCAL_TYPE.A_TEAMCARD_MIXUP, p.Int32(a.Point).Int32(a.Cash));
			return;
		}
		a.Cards.Remove(material);
		// BRuleMixUp rows: REGULAR, STAR, GOLDEN kinds; gold in column 3, stars in column 4
		string[] cardRow = Tables.Find("BPlayerCardTBL", card.CardID);
		List<string[]> rules = Tables.Rows("BRuleMixUp");
		int rule = Tables.Int(cardRow, 1) - 2;
		if (rule >= 0 && rule < rules.Count)
		{
			if (star == 1)
				a.Cash -= Tables.Int(rules[rule], 4);
			else
				a.Point -= Tables.Int(rules[rule], 3);
		}
		List<string[]> uppers = Tables.Rows("BPlayerCardTBL").FindAll(x => IsPitcherCard(x) == IsPitcherCard(cardRow) && Tables.Int(x, 2) == CardGrade(card) + 1);
		string[] upper = uppers.Count == 0 ? null : uppers[s_Random.Next(uppers.Count)];
		byte mask = 0;
		if (upper != null)
		{
			a.Cards.Remove(card);
			Card n = Store.NewCard(a, Tables.Int(upper, 0), card.Type);
			n.Slot = card.Slot;
			n.Position = card.Position;
			n.AccrueEnchant = (byte)(card.AccrueEnchant + card.Enchant);
			n.AddStat = card.AddStat;
			card = n;
			mask = 1;
		}
		p.Byte(Tables.Int(Tables.Find("BPlayerCardTBL", card.CardID), 1)).Byte(0).Byte(mask).Byte(card.Type).Int32(card.UID).Int32(card.CardID)
			.Byte(card.AccrueEnchant).Byte(card.Stamina).Byte(card.Condition);
		for (int i = 0; i < 10; i++)
			p.Byte(card.AddStat[i]);
		s.Send(PROTOCAL_TYPE.A_TEAMCARD_MIXUP, p.Int32(a.Point).Int32(a.Cash));
	}
}
