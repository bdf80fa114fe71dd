using System.IO;
using Xunit;

// Purchases (GlobalUIManager): buying stars asks the server (R_PAY_START), which answers unpaid with
// the stand-ins, so nothing is credited; buying gold with stars is the game's own exchange.
[Collection("engine")]
public class PurchaseTests
{
	[Fact]
	public void StarPurchaseCreditsNothing()
	{
		Run.StartServer();
		StringWriter output = Run.Start();
		Run.CreateTeam(output);
		PersonalInfo info = Run.Level.m_GameDataStorage.m_PersonalInfo;
		int cash = info.m_nCash;
		// the first star product, confirmed
		Run.Commands(output, "click StarChargeButton", "frames 5", "click Star1Button", "frames 5", "click OkCancel_OK", "frames 60", "show");
		// refused: the "payment failed" popup, and the stars are as before
		Assert.Contains("Ok_Desc: SpriteText text='STR_220799'", output.ToString());
		Assert.Equal(cash, info.m_nCash);
	}

	[Fact]
	public void GoldBoughtWithStarsIsCreditedAndTheStarsSpent()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = Run.ToMenu(team);
		// ten stars (ITEM 43000015, category E_CASH) from the mailbox
		ShortcutTests.ReceiveGift(output, team, 43000015, 10);
		PersonalInfo info = Run.Level.m_GameDataStorage.m_PersonalInfo;
		int point = info.m_nPoint;
		Assert.Equal(10, info.m_nCash);
		// COMMON_CHARGE 262000: 1000 gold for 10 stars, confirmed; E_CHARGE_RESULT tells what it did
		Run.Commands(output, "click GoldChargeButton", "frames 5", "click Gold1Button", "frames 5", "click OkCancel_OK", "frames 60");
		Assert.Equal(0, info.m_nCash);
		Assert.Equal(point + 1000, info.m_nPoint);
		Assert.Equal("1000 STR_220800", Run.Text("Ok_Desc"));
	}
}
