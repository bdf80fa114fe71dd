using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// Team management's card jobs beyond the lineup: enchanting a card with material cards, the
// upgrade mix of two inventory cards, and applying a team deck (shown on the single-play menu).
[Collection("engine")]
public class TeamCardTests
{
	static MyTeamPlayerCardManager Cards { get { return Level.m_MyTeamPlayerCardManager; } }

	// A new team with count new cards in its inventories (card boxes from the mailbox, opened in the
	// team items), in team management.
	static StringWriter ToTeamManagementWithCards(int count)
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		ShortcutTests.ReceiveGift(output, team, ShortcutTests.CARD_BOX, count);
		Run.Commands(output, "click Shortcut_TeamButton", "frames 100", "click tuto_Image", "frames 30",
			"click TeamItemRadioBtn", "frames 30");
		for (int i = 0; i < count; i++)
			Run.Commands(output, "click Slot_UseBtn", "frames 60");
		Assert.Equal(count, ShortcutTests.InventoryCards());
		return output;
	}

	// Taps slot index (from 0) of the inventory shown, of columns columns: its row's slot.
	static void ClickInventorySlot(StringWriter output, int index, int columns = 4)
	{
		Run.Commands(output, "click Slot" + (index % columns + 1) + "Card_ClickEventArea " + (index / columns + 1));
	}

	[Fact]
	public void AnAvailableTeamDeckAppliedInTheLineupGivesItsBonusAndShowsOnTheMenu()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		Run.Commands(output, "click Shortcut_TeamButton", "frames 100", "click tuto_Image", "frames 30",
			"click LineUp_TeamDeckBtn", "frames 60", "click tuto_Image", "frames 30");
		// all three decks, and the two the new team's lineup meets
		Assert.Equal(3, GameObject.Find("TeamDeckList").GetComponent<UIScrollList>().Count);
		Assert.Equal(2, GameObject.Find("TeamDeckList_Able").GetComponent<UIScrollList>().Count);

		// deck 1 (two of the lineup's batters): +3 left and right contact and power
		Run.Commands(output, "click TeamDeckList_Touch 1", "frames 5", "click TeamDeckApplyBtn", "frames 5", "click OkCancel_OK", "frames 30");
		Assert.Equal(1, Cards.m_TeamDeckManager.GetCurAppliedTeamDeck());
		PlayerCard[] batters;
		Cards.GetEquipBatterCardList(out batters);
		PlayerCard named = Array.Find(batters, c => c.GetCardID() == 10000131);
		PlayerCard other = Array.Find(batters, c => c.GetCardID() == 10000133);
		Assert.Equal(3, named.GetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.B_POWER));
		Assert.Equal(0, other.GetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.B_POWER));

		Run.Commands(output, "click Shortcut_BackButton", "frames 100");
		Assert.EndsWith("level SinglePlayMenuScene", output.ToString().TrimEnd());
		Assert.Equal("Deck 1", Text("TeamDeckText"));
	}

	[Fact]
	public void AnUpgradeMixUsesTheMaterialAndPaysTheRuleCost()
	{
		// three cards: two of them are batters or two are pitchers
		StringWriter output = ToTeamManagementWithCards(3);
		int point = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		// the mix page opens on the random mix with the pitcher inventory
		Run.Commands(output, "click CardMixRadioBtn", "frames 30", "click tuto_Image", "frames 30",
			"click CardRandomMix_MixType_Upgrade", "frames 30", "click tuto_Image", "frames 30");
		if (Cards.GetInvenBatterLastSlotIndex() >= 2)
			Run.Commands(output, "click CardUpgradeMix_InvenChangeToggleBtn", "frames 10");
		ClickInventorySlot(output, 0);
		ClickInventorySlot(output, 1);
		// RULE_MIXUP: a REGULAR card's mix costs 1000 points or 10 stars
		Assert.Equal("1000", Text("CardUpgradeMix_Money_Text"));
		Run.Commands(output, "click CardUpgradeMix_MixBtn", "frames 5", "click OkCancel_OK", "frames 60");

		Assert.Equal(point - 1000, Level.m_GameDataStorage.m_PersonalInfo.m_nPoint);
		Assert.Equal(2, ShortcutTests.InventoryCards());
	}

	[Fact]
	public void MaterialCardsFillTheExpBarAndAFullBarEnchantsTheChosenStat()
	{
		// ten cards of 10 to 30 experience each (GAME_COMMON, by grade): at least one full bar
		StringWriter output = ToTeamManagementWithCards(10);
		// the entry page's first starting pitcher, to the enchant page (its pitcher inventory)
		Run.Commands(output, "click EntryRadioBtn", "frames 60", "click tuto_Image", "frames 30",
			"click EntryMemberSP1_ClickZone", "frames 5", "click Entry_Starting_EnchantBtn", "frames 60",
			"click tuto_Image", "frames 30");
		PlayerCard target = Cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0);
		Assert.Equal(0f, target.GetCurrentExp());

		// up to five materials at a time, the pitchers first, then the batters
		bool batters = false;
		while (target.GetCurrentExp() < target.GetMaxExp())
		{
			int count = batters ? Cards.GetInvenBatterLastSlotIndex() : Cards.GetInvenPitcherLastSlotIndex();
			if (count == 0)
			{
				Assert.False(batters);
				batters = true;
				Run.Commands(output, "click PlayerCardEnchant_InvenChangeToggleBtn", "frames 10");
				continue;
			}
			int cards = ShortcutTests.InventoryCards();
			for (int i = 0; i < Math.Min(5, count); i++)
				ClickInventorySlot(output, i);
			// the bar the selected materials would fill
			float preview = GameObject.Find("PlayerCardEnchant_AddExpGauge").GetComponent<UISlider>().Value;
			Run.Commands(output, "click PlayerCardEnchant_AddExpBtn", "frames 60", "click Ok_OK", "frames 5");
			// R_TEAMCARD_UPDATEEXP_GABAGECARD: the materials are used up for the target's experience
			Assert.Equal(cards - Math.Min(5, count), ShortcutTests.InventoryCards());
			if (preview < 1)
				Assert.Equal(preview, target.GetCurrentExpRate(), 4);
			else
				Assert.True(target.GetCurrentExpRate() >= 1);
			Assert.Equal(target.GetCurrentExpRate(), GameObject.Find("PlayerCardEnchant_ExpGauge").GetComponent<UIProgressBar>().Value);
		}

		// a full bar: the enchant, on the popup's first stat (a pitcher's control)
		int control = target.GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
		int point = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		Run.Commands(output, "click PlayerCardEnchant_EnchantBtn", "frames 5", "click EnchantTryPopup_Stat1", "frames 5",
			"click EnchantTryPopup_OK", "frames 60");
		Assert.Equal(1, target.GetCurrentEnchant());
		Assert.Equal(control + 1, target.GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL));
		Assert.Equal(0f, target.GetCurrentExp());
		// RULE_ENCHANT: a REGULAR card's first enchant costs 100 points
		Assert.Equal(point - 100, Level.m_GameDataStorage.m_PersonalInfo.m_nPoint);
		Assert.Equal(0f, GameObject.Find("PlayerCardEnchant_ExpGauge").GetComponent<UIProgressBar>().Value);

		// after a restart the server's card shows the one enchant (accrued and current together)
		Run.Restart();
		target = Cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0);
		Assert.Equal(1, target.GetAccrueEnchant() + target.GetCurrentEnchant());
		Assert.Equal(control + 1, target.GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL));
	}

	[Fact]
	public void ADeckWhoseCardsAreNotInTheLineupIsNotApplied()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		Run.Commands(output, "click Shortcut_TeamButton", "frames 100", "click tuto_Image", "frames 30",
			"click LineUp_TeamDeckBtn", "frames 60", "click tuto_Image", "frames 30");
		// deck 3 names another team's batters
		Run.Commands(output, "click TeamDeckList_Touch 3", "frames 5", "click TeamDeckApplyBtn", "frames 5", "click OkCancel_OK", "frames 30");
		Assert.Equal(0, Cards.m_TeamDeckManager.GetCurAppliedTeamDeck());
	}

	[Fact]
	public void AnEnchantBeforeTheExpBarIsFullIsRefused()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		Run.Commands(output, "click Shortcut_TeamButton", "frames 100", "click tuto_Image", "frames 30",
			"click EntryRadioBtn", "frames 60", "click tuto_Image", "frames 30",
			"click EntryMemberSP1_ClickZone", "frames 5", "click Entry_Starting_EnchantBtn", "frames 60",
			"click tuto_Image", "frames 30", "click PlayerCardEnchant_EnchantBtn", "frames 5");
		Assert.Equal("STR_220248", Text("Ok_Desc"));
		Assert.False(GameObject.Find("EnchantTryPopup").activeSelf);
		// opened with no OK method, the popup's own OK closes it
		Run.Commands(output, "click Ok_OK", "frames 1");
		Assert.Null(GameObject.Find("CommonDlg_Ok(Clone)"));
	}

	// A uniform (ITEM category E_UNIFORM, worn: E_EQUIP).
	const int UNIFORM = 42000001;

	[Fact]
	public void AnInventoryCardTakesAStartingPlaceOnTheEntryPage()
	{
		StringWriter output = ToTeamManagementWithCards(4);
		Run.Commands(output, "click EntryRadioBtn", "frames 60", "click tuto_Image", "frames 30");
		// the page opens on the pitchers: the first starter's place; else the batters' first bench place
		bool pitchers = Cards.GetInvenPitcherLastSlotIndex() > 0;
		if (!pitchers)
			Run.Commands(output, "click Entry_InvenChangeToggleBtn", "frames 10");
		PLAYERCARD_SLOT_TYPE inven = pitchers ? PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER : PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER;
		// a card whose player is not in the lineup
		int card = 0;
		while (pitchers ? Cards.IsDuplicationPitcherCard(-1, card) : Cards.IsDuplicationBatterCard(-1, card))
			card++;
		uint uid = Cards.GetPlayerCard(inven, card).GetUniqueID();
		Run.Commands(output, "click " + (pitchers ? "EntryMemberSP1_ClickZone" : "EntryMemberSUB1_ClickZone"), "frames 5");
		ClickInventorySlot(output, card, 2);
		Run.Commands(output, "frames 5", "click Entry_CardChangeButton", "frames 60");

		// R_TEAMCARD_EQUIPUPDATE: the card is in the lineup, the one it replaced in the inventory
		PlayerCard[] lineup;
		if (pitchers)
			Cards.GetEquipPitcherCardList(out lineup);
		else
			Cards.GetEquipBatterCardList(out lineup);
		Assert.Contains(lineup, c => c.GetUniqueID() == uid);
		Assert.NotEqual(uid, Cards.GetPlayerCard(inven, card).GetUniqueID());
	}

	[Fact]
	public void AUniformIsWornFromItsCategoryAndTakenOff()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		ShortcutTests.ReceiveGift(output, team, UNIFORM, 1);
		Run.Commands(output, "click Shortcut_TeamButton", "frames 100", "click tuto_Image", "frames 30",
			"click TeamItemRadioBtn", "frames 30", "click TeamItem_UniformBtn", "frames 10");
		Assert.Equal("Uniform 1", Text("Slot_ItemName"));
		// time-limited: the mail's count is its days
		Assert.Equal("1STR_220055", Text("Slot_ItemRemain"));

		// R_TEAMITEM_EQUIP: worn in the home uniform's slot, shown there
		Run.Commands(output, "click Slot_EquipBtn", "frames 60");
		Assert.Contains(Level.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM), i => i.ItemUID == UNIFORM && i.ItemEquipSlot == 1);
		Assert.True(GameObject.Find("TeamItem_EquipUniformHome").activeInHierarchy);

		// still worn after a restart, with the days the server keeps; a tap on it takes it off
		output = Run.Restart();
		Run.Commands(output, "click Shortcut_TeamButton", "frames 100", "click TeamItemRadioBtn", "frames 30",
			"click TeamItem_UniformBtn", "frames 10");
		Assert.Contains(Level.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM), i => i.ItemUID == UNIFORM && i.ItemEquipSlot == 1);
		Assert.Equal("1STR_220055", Text("TeamItem_EquipedItemText"));
		Run.Commands(output, "click TeamItem_EquipUniformHome", "frames 60");
		Assert.DoesNotContain(Level.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM), i => i.ItemUID == UNIFORM);
	}
}
