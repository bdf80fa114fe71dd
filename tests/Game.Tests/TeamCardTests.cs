using System;
using System.IO;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[Collection("engine")]
public class TeamCardTests
{
	readonly ITestOutputHelper m_Out;
	public TeamCardTests(ITestOutputHelper o) { m_Out = o; }

	static s_LevelManager Level { get { return ShortcutTests.Level; } }

	[Fact]
	public void Explore()
	{
		StringWriter output = ShortcutTests.ToMenu("Team" + Run.Unique());
		PlayerCard[] list;
		Level.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out list);
		foreach (PlayerCard c in list) m_Out.WriteLine("B " + c.GetCardID() + " master=" + c.IsMasterCard() + " enc=" + c.GetCurrentEnchant() + " exp=" + c.GetCurrentExp() + "/" + c.GetMaxExp());
		Level.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out list);
		foreach (PlayerCard c in list) m_Out.WriteLine("P " + c.GetCardID() + " master=" + c.IsMasterCard());
		Run.Commands(output, "click Shortcut_TeamButton", "frames 100", "click tuto_Image", "frames 30", "click LineUp_TeamDeckBtn", "frames 10", "show");
		foreach (Exception e in EngineHost.Exceptions) m_Out.WriteLine(e.ToString());
		m_Out.WriteLine(output.ToString());
	}
}
