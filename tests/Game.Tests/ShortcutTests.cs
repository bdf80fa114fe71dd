extern alias server;
using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// The shortcut bar (GlobalUIManager) the menu scenes share, and the scenes it opens: shop (points,
// and a cash purchase through the charge popup that stays unpaid), mailbox, missions, ranking,
// options, help and team management.
[Collection("engine")]
public class ShortcutTests
{

	// the cards in the batter and pitcher inventories
	internal static int InventoryCards()
	{
		return Level.m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex() + Level.m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
	}

	// Gold (ITEM category E_POINT) and a condition-up coupon (effect E_CONDITION_UP).
	const int GOLD = 43000016;
	const int CONDITION_UP = 41000001;
	// a player card box (effect E_PLAYER_CARD_RANDOMBOX)
	internal const int CARD_BOX = 41000003;

	// A gift mail of count ITEM item, taken from the mailbox; back (the first closes the popup that
	// tells what came) at the menu.
	internal static void ReceiveGift(StringWriter output, string team, int item, int count)
	{
		Assert.True(server::GameServer.SendGiftMail(team, item, count));
		Run.Commands(output, "click Shortcut_MailButton", "frames 100", "click BtnRecv", "frames 50",
			"click Shortcut_BackButton", "frames 5", "click Shortcut_BackButton", "frames 100");
		Assert.EndsWith("level SinglePlayMenuScene", output.ToString().TrimEnd());
	}

	internal static int CouponCount(ItemInfo.E_EFFECT_CATEGORY effect)
	{
		BItemTBL items = Level.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint uid;
		return Level.m_MyItemManager.GetItemCountEffectCategory(effect, items, out uid);
	}

	[Theory]
	[InlineData("Shortcut_ShopButton", "ShopScene")]
	[InlineData("Shortcut_MailButton", "MailBoxScene")]
	[InlineData("Shortcut_MissionButton", "MissionScene")]
	[InlineData("Shortcut_RankingButton", "RankScene")]
	[InlineData("Shortcut_SettingButton", "GameOptionScene")]
	[InlineData("Shortcut_HelpButton", "GameHelpScene")]
	[InlineData("Shortcut_TeamButton", "TeamManagementScene")]
	public void ShortcutButtonOpensItsSceneAndBackReturnsToTheMenu(string button, string level)
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		Run.Commands(output, "click " + button, "frames 100");
		Assert.EndsWith("level " + level, output.ToString().TrimEnd());
		// the bar stays, with the button of the scene shown disabled
		Assert.False(GameObject.Find(button).GetComponent<UIButton>().controlIsEnabled);
		// a scene's first visit may show a tutorial page, which a tap closes
		Run.Commands(output, "click tuto_Image", "frames 30", "click Shortcut_BackButton", "frames 100");
		Assert.EndsWith("level SinglePlayMenuScene", output.ToString().TrimEnd());
	}

	[Fact]
	public void ShopListsGoodsAndAPointPurchaseAddsTheCard()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		int point = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		int cards = InventoryCards();
		// the card tab's second good: a player card for 1000 points
		Run.Commands(output, "click Shortcut_ShopButton", "frames 100", "click UIBtnCardItem", "frames 60");
		Assert.Equal("Product 3100002", Text("UIShopElement2_Title"));
		// the tabs are one radio group: the popular tab the shop opened on goes off
		Assert.False(GameObject.Find("UIBtnPopularItem").GetComponent<UIRadioBtn>().Value);
		Run.Commands(output, "click UIShopElement2Btn2", "frames 5", "click BtnProductBtn", "frames 5", "click OkCancel_OK", "frames 60");

		Assert.Equal(point - 1000, Level.m_GameDataStorage.m_PersonalInfo.m_nPoint);
		Assert.Equal((point - 1000).ToString(), Text("MoneyText"));
		Assert.Equal(cards + 1, InventoryCards());
	}

	// Selects the shop's good NAME: a click on the radio button beside its title, the n-th of its
	// name shown in the list.
	static void SelectGood(StringWriter output, string name)
	{
		UIScrollList list = GameObject.Find("UIShopScrollList").GetComponent<UIScrollList>();
		for (int k = 1; k <= 2; k++)
			foreach (string button in new[] { "UIShopElement" + k + "Btn1", "UIShopElement" + k + "Btn2" })
				for (int i = 0, n = 0; i < list.Count; i++)
				{
					Transform row = list.GetItem(i).transform;
					if (row.FindChild(button).gameObject.activeSelf)
						n++;
					if (row.FindChild(button).gameObject.activeSelf && row.FindChild("UIShopElement" + k + "_Title").GetComponent<SpriteText>().Text == name)
					{
						Run.Commands(output, "click " + button + " " + n);
						return;
					}
				}
		Assert.Fail("no good " + name);
	}

	[Fact]
	public void ABatterInventoryExtensionBoughtForPointsIsUsedAtOnce()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		int point = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		int slots = Level.m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		// the function tab's batter inventory extension (the good team management's lineup names): 800 points
		Run.Commands(output, "click Shortcut_ShopButton", "frames 100", "click UIBtnFunctionItem", "frames 60");
		SelectGood(output, "Product 3300008");
		Run.Commands(output, "frames 5", "click BtnProductBtn", "frames 5", "click OkCancel_OK", "frames 60");
		Assert.Equal(point - 800, Level.m_GameDataStorage.m_PersonalInfo.m_nPoint);
		Assert.Equal(1, CouponCount(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND));

		// the shop offers to use it: R_TEAMITEM_USEITEM widens the inventory
		Run.Commands(output, "click Ok_OK", "frames 5", "click OkCancel_OK", "frames 60");
		Assert.True(Level.m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) > slots);
		Assert.Equal(0, CouponCount(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND));
	}

	[Fact]
	public void ACashPurchaseWithoutStarsOpensTheChargePopupWhosePurchaseIsRefused()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		// the popular tab's first good costs 10 stars; a new team has none
		Run.Commands(output, "click Shortcut_ShopButton", "frames 100", "click UIShopElement1Btn2", "frames 5",
			"click BtnProductBtn", "frames 5", "click OkCancel_OK", "frames 10");
		Assert.True(GlobalUIManager.Instance.IsPaymentPopupActive());

		Run.Commands(output, "click Star1Button", "frames 5", "click OkCancel_OK", "frames 60");
		// the store answers unpaid: no stars, and the failure popup
		Assert.Equal(0, Level.m_GameDataStorage.m_PersonalInfo.m_nCash);
		Assert.Equal("STR_220799", Text("Ok_Desc"));
	}

	[Fact]
	public void MailListShowsAGiftAndReceivingItCreditsThePoints()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		int point = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		Assert.True(server::GameServer.SendGiftMail(team, GOLD, 500));

		Run.Commands(output, "click Shortcut_MailButton", "frames 100");
		Assert.Equal(1, GameObject.Find("MailList").GetComponent<UIScrollList>().Count);
		Run.Commands(output, "click BtnRecv", "frames 50");

		Assert.Equal(point + 500, Level.m_GameDataStorage.m_PersonalInfo.m_nPoint);
		Assert.Equal((point + 500).ToString(), Text("MoneyText"));
	}

	[Fact]
	public void TheDailyMissionReplyIsShownInTheMissionScene()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		Run.Commands(output, "click Shortcut_MissionButton", "frames 100");
		// team creation asked for the daily missions; the server gave each (BDailyMissionTBL), not yet begun
		Assert.Equal(2, GameObject.Find("ProgressList").GetComponent<UIScrollList>().Count);
		Assert.Equal("0%", Text("Slot_Rate"));
	}

	static string RowText(string list, int row, string label)
	{
		return GameObject.Find(list).GetComponent<UIScrollList>().GetItem(row).transform.FindChild(label).GetComponent<SpriteText>().Text;
	}

	[Fact]
	public void RankSceneShowsMyTeamInThePointRanking()
	{
		ToMenu("Team" + Run.Unique());
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		Run.Commands(output, "click Shortcut_RankingButton", "frames 100");
		// my team's line, and the list (its first ten) from rank 1: all-time points of my grade (basic)
		Assert.Equal(Level.m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString(), Text("PointRankMyTeamPoint"));
		Assert.True(int.Parse(Text("PointRankMyTeamRank")) >= 1);
		UIScrollList list = GameObject.Find("PointRankList").GetComponent<UIScrollList>();
		Assert.InRange(list.Count, 1, 10);
		Assert.Equal("1", RowText("PointRankList", 0, "PointRankPrefabRank"));

		// the week's points: none gained yet
		Run.Commands(output, "click PointRankTypeButton2", "frames 50");
		Assert.Equal("0", Text("PointRankMyTeamPoint"));
		// the legend grade holds no team: mine is not ranked in it
		Run.Commands(output, "click PointRankGradeButton5", "frames 50");
		Assert.Equal(0, list.Count);
		Assert.Equal("STR_220498", Text("PointRankMyTeamRank"));

		// the home-run ranks (no derby played: not ranked), by score and by combo
		Run.Commands(output, "click HomerunBtn", "frames 50", "click HomerunRankButton2", "frames 50");
		Assert.True(GameObject.Find("RankSceneManager").GetComponent<RankSceneManager>().m_RankManager.m_HomerunComboRank.m_have);
		Assert.Equal("STR_220498", Text("HomerunRankMyTeamRank"));

		// the emblem tab's whole list (R_RANKING_AMBLUM_LIST): a team without the emblem shares its
		// rank with every other team without it
		Run.Commands(output, "click MissionBtn", "frames 50", "click MissionRankTotalButton", "frames 50");
		UIScrollList emblems = GameObject.Find("MissionRankList").GetComponent<UIScrollList>();
		Assert.InRange(emblems.Count, 1, 10);
		Assert.Equal("0", Text("MissionRankMyTeamPoint"));
		for (int i = 0; i < emblems.Count; i++)
			if (RowText("MissionRankList", i, "MissionRankPrefabPoint") == "0")
				Assert.Equal(Text("MissionRankMyTeamRank"), RowText("MissionRankList", i, "MissionRankPrefabRank"));

		// the start tells the server the team's grade (N_TEAMINFO_RATING): ranked under it, never
		// having battled
		output = Run.Restart();
		int grade = (int)Utility.GetTeamRate((int)Level.m_GameDataStorage.m_MyTeamRate.GetAvg());
		Run.Commands(output, "click Shortcut_RankingButton", "frames 100", "click PointRankGradeButton" + (grade + 1), "frames 50");
		Assert.True(int.Parse(Text("PointRankMyTeamRank")) >= 1);
	}

	[Fact]
	public void HelpTabsOpenTheirPagesAndTheStaffRollPlaysItsMusic()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		Run.Commands(output, "click Shortcut_HelpButton", "frames 100");
		// the COMMON_HELP table and UI/HelpString, read locally
		Assert.True(GameObject.Find("HelpStringList").GetComponent<UIScrollList>().Count > 0);
		Assert.True(GameObject.Find("StaffStringList").GetComponent<UIScrollList>().Count > 0);

		// the FAQ page: only its texts are shown
		Run.Commands(output, "click 2Button", "frames 5");
		string page = Show();
		Assert.Contains("Text2_3: SpriteText", page);
		Assert.DoesNotContain("HelpStringList", page);
		Assert.DoesNotContain("StaffStringList", page);

		// the staff roll's music starts after 3 s; the help page stops it
		Run.Commands(output, "click 3Button", "frames 100");
		Assert.True(GameObject.Find("StaffBGM").audio.isPlaying);
		Run.Commands(output, "click 1Button", "frames 5");
		Assert.False(GameObject.Find("StaffBGM").audio.isPlaying);
		Assert.True(GameObject.Find("HelpStringList").activeInHierarchy);
	}

	[Fact]
	public void OptionVolumeIsSavedWhenLeavingTheSceneAndPushOffIsKeptByTheDevice()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		Run.Commands(output, "click Shortcut_SettingButton", "frames 100", "type BgSoundVolumeSlider 0.25", "frames 5",
			"click PushButton", "frames 5", "click Shortcut_BackButton", "frames 100");
		Assert.EndsWith("level SinglePlayMenuScene", output.ToString().TrimEnd());

		// read back from the saved config file
		Level.m_GameDataStorage.m_gameConfig.m_bgmVolume = 1f;
		Level.m_GameDataStorage.ReadGameConfigData();
		Assert.Equal(0.25f, Level.m_GameDataStorage.m_gameConfig.m_bgmVolume);

		// push, turned off, is still off after a restart
		output = Run.Restart();
		Run.Commands(output, "click Shortcut_SettingButton", "frames 100");
		Assert.Equal(0, GameObject.Find("PushButton").GetComponent<UIStateToggleBtn>().StateNum);
	}

	[Fact]
	public void AConditionCouponFromTheMailboxIsUsedOnTheLineupsFirstPitcher()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		ReceiveGift(output, team, CONDITION_UP, 3);
		Assert.Equal(3, CouponCount(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP));

		// the lineup opens with the first starting pitcher selected
		Run.Commands(output, "click Shortcut_TeamButton", "frames 100");
		int condition = Level.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0).GetCondition();
		Run.Commands(output, "click ConditionUpBtn", "frames 5", "click UseItemPopup_OK", "frames 50");

		Assert.Equal(condition + 1, Level.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0).GetCondition());
		Assert.Equal(2, CouponCount(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP));
	}

	[Fact]
	public void LineupSlotsChangePlaces()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		Run.Commands(output, "click Shortcut_TeamButton", "frames 100");
		MyTeamPlayerCardManager cards = Level.m_MyTeamPlayerCardManager;
		uint[] pitchers = { cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0).GetUniqueID(),
			cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 1).GetUniqueID(),
			cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 3).GetUniqueID(),
			cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 10).GetUniqueID() };
		uint second = cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 1).GetUniqueID();
		uint ninth = cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 8).GetUniqueID();

		// a new team's cards have their full stamina
		Assert.Equal(1f, GameObject.Find("PitcherSlot1_Stamina").GetComponent<UIProgressBar>().Value);
		// the first starter (selected) becomes the target, a tap on the second swaps them
		Run.Commands(output, "click ChangeLineUpBtn", "frames 5", "click PitcherSlot2", "frames 60");
		Assert.Equal(pitchers[1], cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0).GetUniqueID());
		Assert.Equal(pitchers[0], cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 1).GetUniqueID());

		// a tap selects a slot: the second and ninth batters, the fourth starter and the closer
		Run.Commands(output, "click LineUp_BatterBtn", "frames 5", "click BatterSlot2", "frames 5",
			"click ChangeLineUpBtn", "frames 5", "click BatterSlot9", "frames 60",
			"click LineUp_PitcherBtn", "frames 5", "click PitcherSlot4", "frames 5",
			"click ChangeLineUpBtn", "frames 5", "click PitcherSlot11", "frames 60");
		Assert.Equal(ninth, cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 1).GetUniqueID());
		Assert.Equal(second, cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 8).GetUniqueID());
		Assert.Equal(pitchers[3], cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 3).GetUniqueID());
		Assert.Equal(pitchers[2], cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 10).GetUniqueID());
	}

	[Fact]
	public void ACardBoxOpenedInTheTeamItemsGivesACard()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		ReceiveGift(output, team, CARD_BOX, 1);
		int cards = InventoryCards();

		Run.Commands(output, "click Shortcut_TeamButton", "frames 100", "click tuto_Image", "frames 30",
			"click TeamItemRadioBtn", "frames 30");
		Assert.Equal("Item " + CARD_BOX, Text("Slot_ItemName"));
		Run.Commands(output, "click Slot_UseBtn", "frames 100");

		Assert.Equal(cards + 1, InventoryCards());
		Assert.Equal(0, CouponCount(ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARD_RANDOMBOX));
	}

	[Fact]
	public void ARandomMixOfTwoInventoryCardsGivesOneCard()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		// three boxes: two of the cards are batters or two are pitchers
		ReceiveGift(output, team, CARD_BOX, 3);
		Run.Commands(output, "click Shortcut_TeamButton", "frames 100", "click tuto_Image", "frames 30",
			"click TeamItemRadioBtn", "frames 30", "click Slot_UseBtn", "frames 60", "click Slot_UseBtn", "frames 60",
			"click Slot_UseBtn", "frames 60");
		Assert.Equal(3, InventoryCards());

		// the mix shows the pitcher inventory first; the toggle turns it to the batters
		Run.Commands(output, "click CardMixRadioBtn", "frames 30", "click tuto_Image", "frames 30");
		if (Level.m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex() >= 2)
			Run.Commands(output, "click CardRandomMix_InvenChangeToggleBtn", "frames 10");
		Run.Commands(output, "click Slot1Card_ClickEventArea", "click Slot2Card_ClickEventArea", "frames 5",
			"click CardRandomMix_MixBtn", "frames 100");

		// R_TEAMCARD_MIX: the two are used up for one new card
		Assert.Equal(2, InventoryCards());
	}

	[Fact]
	public void ResettingTheTeamWithACouponGoesBackToTeamCreation()
	{
		StringWriter output = ToMenu("Team" + Run.Unique());
		int point = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		// the popups, hidden, take no tap and list no text; each lists its texts as it opens
		Run.Commands(output, "click Shortcut_SettingButton", "frames 100", "click UseItem_OK", "click InitLeague_OK", "frames 100");
		Assert.EndsWith("level GameOptionScene", output.ToString().TrimEnd());
		Assert.DoesNotContain("UseItem_Title", Show());
		Assert.DoesNotContain("InitLeague_Title", Show());
		Run.Commands(output, "click InitLeagueButton", "frames 5");
		Assert.Contains("  InitLeague_Title: ", Show());
		Run.Commands(output, "click InitLeague_Cancle", "frames 5");
		Assert.DoesNotContain("InitLeague_Title", Show());
		// no coupon: the reset popup's buy button opens the shop on its good, bought for 1400 points
		Run.Commands(output, "click InitTeamButton", "frames 5");
		Assert.Contains("  UseItem_Title: ", Show());
		Run.Commands(output, "click UseItem_Buy", "frames 100");
		Assert.EndsWith("level ShopScene", output.ToString().TrimEnd());
		Assert.Equal("Product 3300014", Text("TxtProductTitle"));
		Run.Commands(output, "click BtnProductBtn", "frames 5", "click OkCancel_OK", "frames 60");
		Assert.Equal(point - 1400, Level.m_GameDataStorage.m_PersonalInfo.m_nPoint);
		Assert.Equal(1, CouponCount(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM));

		// back (the first closes the popup that tells what came) at the menu, and to the options to use it
		Run.Commands(output, "click Shortcut_BackButton", "frames 5", "click Shortcut_BackButton", "frames 100",
			"click Shortcut_SettingButton", "frames 100", "click InitTeamButton", "frames 5", "click UseItem_OK", "frames 100");
		Assert.EndsWith("level TeamCreateScene", output.ToString().TrimEnd());
		Assert.Equal(0, CouponCount(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM));
		Assert.True(Level.m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard());
	}
}
