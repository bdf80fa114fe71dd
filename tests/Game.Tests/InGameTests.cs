using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// The requests sent during a match (HitDefenceLocalScene): a team buff bought while batting
// (R_GAME_BUFF, the game waiting under its buff lock for A_GAME_BUFF) and the entry into play
// from a chance-play text broadcast with a league play entry item (R_GAME_ENTRANCE); and the
// rematch of a league match from its result with a replay item (R_GAME_REMATCH).
[Collection("engine")]
public class InGameTests
{

	// ITEM: cash (category E_CASH) and a league play entry item (effect E_LEAGUE_PLAY_ENTER)
	const int CASH = 43000015;
	const int PLAY_ENTER = 41000009;
	// a league replay item (effect E_LEAGUE_REPLAY)
	const int REPLAY = 41000011;

	// Frames with a little time between them, so the server's answer comes in.
	static void Wait(System.Func<bool> done)
	{
		for (int i = 0; i < 300 && !done(); i++)
		{
			EngineHost.RunFrame();
			System.Threading.Thread.Sleep(2);
		}
	}

	[Fact]
	public void ABuffBoughtWhileBattingIsPaidAndAppliedWhenGameBuffIsAnswered()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		ShortcutTests.ReceiveGift(output, team, CASH, 50);
		Assert.Equal(50, Level.m_GameDataStorage.m_PersonalInfo.m_nCash);
		Run.Commands(output, "click ExercisePlayButton", "frames 100", "click SelectCompleteButton", "frames 100");
		AISimulationManager simulation = Level.m_GameDataStorage.m_AISimulationManager;
		simulation.m_Type = eGAME_PLAY_TYPE.eGPT_ATTACK;
		Run.Commands(output, "click PlayGameButton", "frames 200");
		Assert.EndsWith("level HitDefenceLocalScene", output.ToString().TrimEnd());
		HDLSceneManager game = GameObject.Find("GameManager").GetComponent<HDLSceneManager>();
		int tutorial = 0;
		for (int i = 0; i < 20000 && game.m_HDLHitScene.m_SceneState.GetSceneState() != HDLS.eHDLS_BATTING; i++)
		{
			EngineHost.RunFrame();
			tutorial = GlobalData.GetTutorialManager().IsOnTutorial() ? tutorial + 1 : 0;
			if (tutorial > 0 && tutorial % 60 == 0)
				Assert.True(UIKitHost.Click(GameObject.Find("tuto_Image")));
		}
		Assert.Equal(HDLS.eHDLS_BATTING, game.m_HDLHitScene.m_SceneState.GetSceneState());

		// the contact buff (GAME_BUFF 4: 5 % for 10 cash)
		Assert.True(UIKitHost.Click(GameObject.Find("BatterBuff1Button")));
		Assert.True(game.m_bBuffPacketLock.Active);
		Assert.Equal(0, simulation.GetMyTeamBuffValue(eBUFF_TYPE.eBT_BATTER_CONTACT));
		Wait(() => !game.m_bBuffPacketLock.Active);

		Assert.False(game.m_bBuffPacketLock.Active);
		Assert.Equal(40, Level.m_GameDataStorage.m_PersonalInfo.m_nCash);
		Assert.Equal(5, simulation.GetMyTeamBuffValue(eBUFF_TYPE.eBT_BATTER_CONTACT));
		Assert.Equal(SIMULATION_DATA.eBAT_RATE, simulation.GetMyTeamBuffAddType(eBUFF_TYPE.eBT_BATTER_CONTACT));
	}

	[Fact]
	public void AChancePlayTextBroadcastIsEnteredWithAnEntryItemAndGameEntrance()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		ShortcutTests.ReceiveGift(output, team, PLAY_ENTER, 1);
		BItemTBL items = Level.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint uid;
		Assert.Equal(1, Level.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_PLAY_ENTER, items, out uid));
		// a quarter season, then today's match with the chance play type
		Run.Commands(output, "click LeagueButton", "frames 100", "click CompleteButton", "frames 100",
			"click 3Button", "frames 5", "click CompleteButton", "frames 10", "click CompleteButton", "frames 10",
			"click CompleteButton", "frames 10", "click CompleteButton", "frames 100", "click GameStartButton", "frames 100",
			"click SelectCompleteButton", "frames 100", "click ChancePlayButton", "frames 5", "click PlayGameButton", "frames 200");
		Assert.EndsWith("level HitDefenceLocalScene", output.ToString().TrimEnd());
		HDLSceneManager game = GameObject.Find("GameManager").GetComponent<HDLSceneManager>();
		AISimulationManager simulation = Level.m_GameDataStorage.m_AILeagueSimulationManager;
		Assert.Equal(eGAME_PLAY_TYPE.eGPT_CHANCE, simulation.m_Type);
		Assert.True(game.m_TBCManager.m_On);
		Assert.False(simulation.m_ChancePlayCancel);

		// a scoring chance stops the broadcast with the chance popup, listed with its texts; its cancel goes on
		for (int i = 0; i < 20000 && !game.m_TBCManager.m_SceneUI.IsShowInterventionPopupGroup(); i++)
			Run.Commands(output, "frames 1");
		Assert.Contains("  InterventionPopup_Title: ", Show());
		Run.Commands(output, "click InterventionPopup_Cancle", "frames 2");
		Assert.DoesNotContain("InterventionPopup_Title", Show());
		// the intervention button asks to use the item (the popup's texts listed only then); its OK sends R_GAME_ENTRANCE
		Assert.DoesNotContain("UseItem_Title", Show());
		Run.Commands(output, "click InterventionButton", "frames 2");
		Assert.Contains("  UseItem_Title: ", Show());
		Run.Commands(output, "click UseItem_OK");
		Wait(() => simulation.m_ChancePlayCancel);

		Assert.True(simulation.m_ChancePlayCancel);
		Assert.False(game.m_TBCManager.m_On);
		Assert.Equal(0, Level.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_PLAY_ENTER, items, out uid));
	}

	[Fact]
	public void ALeagueMatchIsPlayedAgainWithAReplayItemAndGameRematch()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		ShortcutTests.ReceiveGift(output, team, REPLAY, 1);
		BItemTBL items = Level.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint uid;
		// a quarter season, then today's match played automatically
		Run.Commands(output, "click LeagueButton", "frames 100", "click CompleteButton", "frames 100",
			"click 3Button", "frames 5", "click CompleteButton", "frames 10", "click CompleteButton", "frames 10",
			"click CompleteButton", "frames 10", "click CompleteButton", "frames 100", "click GameStartButton", "frames 100",
			"click SelectCompleteButton", "frames 100", "click AutoPlayButton", "frames 5", "click LeagueStartButton", "frames 200");
		Assert.EndsWith("level LeagueMatchResultScene", output.ToString().TrimEnd());
		Assert.Equal(1, Level.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY, items, out uid));
		GameDataStorage data = Level.m_GameDataStorage;

		// the rematch button asks to use the item; its OK sends R_GAME_REMATCH, whose answer plays
		// the round again (the auto type: in this scene)
		Run.Commands(output, "click ReMatchButton", "frames 2", "click UseItem_OK");
		Wait(() => Level.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY, items, out uid) == 0);

		Assert.Equal(0, Level.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY, items, out uid));
		Assert.EndsWith("level LeagueMatchResultScene", output.ToString().TrimEnd());
		Assert.Equal(0, (int)data.m_LeagueData.m_LeagueRound);
		// the replayed match is still open on the server: R_GAME_END is answered and the league
		// goes on to the next round
		Run.Commands(output, "click NextMatchButton", "frames 200");
		Assert.Equal(1, (int)data.m_LeagueData.m_LeagueRound);
	}
}
