using System.IO;
using Xunit;

// Purchases (GlobalUIManager): buying stars asks the server (R_PAY_START), which answers unpaid with
// the stand-ins, so nothing is credited.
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
}
