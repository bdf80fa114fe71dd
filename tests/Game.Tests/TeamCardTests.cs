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

	// Taps slot index (from 0) of the four-column inventory shown.
	static void ClickInventorySlot(int index)
	{
		Transform row = GameObject.Find("FourSlotInvenList").GetComponent<UIScrollList>().GetItem(index / 4).transform;
		UIKitHost.Click(row.FindChild("Slot" + (index % 4 + 1) + "Card_ClickEventArea").gameObject);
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
		Transform row = GameObject.Find("TeamDeckList").GetComponent<UIScrollList>().GetItem(0).transform;
		UIKitHost.Click(row.FindChild("TeamDeckList_Touch").gameObject);
		Run.Commands(output, "frames 5", "click TeamDeckApplyBtn", "frames 5", "click OkCancel_OK", "frames 30");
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
		ClickInventorySlot(0);
		ClickInventorySlot(1);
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
				ClickInventorySlot(i);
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
		Transform row = GameObject.Find("TeamDeckList").GetComponent<UIScrollList>().GetItem(2).transform;
		UIKitHost.Click(row.FindChild("TeamDeckList_Touch").gameObject);
		Run.Commands(output, "frames 5", "click TeamDeckApplyBtn", "frames 5", "click OkCancel_OK", "frames 30");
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
	}
}
