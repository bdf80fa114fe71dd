using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// The match from the single-play menu: an exercise or league game (OtherTeamSelectScene,
// PlaySettingScene, R_GAME_START, LoadingScene, HitDefenceLocalScene) played to its result, and
// the home-run derby (HitLocalScene) played to its last out. The match's frames run straight
// through EngineHost.RunFrame.
[Collection("engine")]
public class MatchTests
{

	// A league match with the AI play type chosen on PlaySettingScene: the text broadcast plays the
	// innings and hands the result to LeagueMatchResultScene, which shows the board's score and the
	// reward of my side's outcome; the server pays that reward at the next match.
	[Fact]
	public void LeagueMatchPlayedByTheAIEndsWithAScoreForEachSide()
	{
		StringWriter output = LeagueTests.ToLeagueMain("3Button");
		Run.Commands(output, "click GameStartButton", "frames 100",
			"click SelectCompleteButton", "frames 100", "click AIPlayButton", "frames 5", "click PlayGameButton", "frames 200");
		Assert.EndsWith("level PlaySettingScene\nlevel LoadingScene\nlevel HitDefenceLocalScene", output.ToString().Replace("\r", "").TrimEnd());
		AISimulationManager simulation = Level.m_GameDataStorage.m_AILeagueSimulationManager;
		Assert.Equal(eGAME_PLAY_TYPE.eGPT_AI, simulation.m_Type);
		string away = null, home = null;
		int inning = 0;
		for (int i = 0; i < 10000 && Application.loadedLevelName == "HitDefenceLocalScene"; i++)
		{
			away = Text("TBCAwayR");
			home = Text("TBCHomeR");
			inning = simulation.m_Inning;
			EngineHost.RunFrame();
		}
		Run.Commands(output, "frames 100");

		Assert.EndsWith("level LeagueMatchResultScene", output.ToString().TrimEnd());
		Assert.True(inning >= 9);
		Assert.Equal(away, Text("MyMatchAwayTeamScore"));
		Assert.Equal(home, Text("MyMatchHomeTeamScore"));
		int mine = int.Parse(GlobalData.g_bMyHomeGround ? home : away);
		int theirs = int.Parse(GlobalData.g_bMyHomeGround ? away : home);
		BLeagueMatchResult reward;
		((BLeagueMatchResultTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL)).FindFromTBL(0, out reward);
		int bonus = mine > theirs ? reward.m_WinBonus : mine < theirs ? reward.m_LoseBonus : reward.m_DrawBonus;
		Assert.Equal(bonus.ToString(), Text("ResultRewardValue"));

		int points = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint + int.Parse(Text("RewardValue").Split(' ')[0]);
		Run.Commands(output, "click NextMatchButton", "frames 100");
		Assert.Equal(points, Level.m_GameDataStorage.m_PersonalInfo.m_nPoint);
		// the match's scripts (the players' LevelOfDetail among them) ran without an exception
		Assert.Empty(EngineHost.Exceptions);
	}

	// An exercise game against the opponent the selection scene offers, with the batting play type:
	// the player bats (his team fields by text broadcast). The exercise scenes offer no play type
	// (PlaySettingScene's type buttons belong to the league group and StartGame to the league), so
	// the type is set on the simulation the exercise game plays with, as StartGame does for the
	// league's.
	[Fact]
	public void ExerciseMatchWithTheBatterPlayedByHandEndsWithAScoreForEachSide()
	{
		StringWriter output = ToMenu();
		Run.Commands(output, "click ExercisePlayButton", "frames 100", "click SelectCompleteButton", "frames 100");
		Level.m_GameDataStorage.m_AISimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ATTACK;
		Run.Commands(output, "click PlayGameButton", "frames 200");
		Assert.EndsWith("level LoadingScene\nlevel HitDefenceLocalScene", output.ToString().Replace("\r", "").TrimEnd());
		HDLSceneManager game = GameObject.Find("GameManager").GetComponent<HDLSceneManager>();
		int points = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		int state = -1, since = 0, tutorial = 0;
		for (int i = 0; i < 40000 && state != (int)HDLS_BASESET.HDLS_GAMERESULT; i++)
		{
			EngineHost.RunFrame();
			// the tutorial popups stop time until their picture is tapped
			tutorial = GlobalData.GetTutorialManager().IsOnTutorial() ? tutorial + 1 : 0;
			if (tutorial > 0 && tutorial % 60 == 0)
				Assert.True(UIKitHost.Click(GameObject.Find("tuto_Image")));
			int s = game.m_HDLHitScene.m_SceneState.GetSceneState();
			since = s == state ? since + 1 : 0;
			state = s;
			// the batter is ready for each pitch (the right stick)
			if (s == (int)HDLS_BASESET.HDLS_BATTING_PLAY && since % 45 == 44)
			{
				game.RJoystickOnPress(null);
				game.RJoyStickOnRelease(null);
			}
		}
		// the result goes to the server (N_GAME_RESULT, R_GAME_END), whose answer pays the points
		for (int i = 0; i < 100; i++)
		{
			EngineHost.RunFrame();
			System.Threading.Thread.Sleep(1);
		}

		Assert.Equal((int)HDLS_BASESET.HDLS_GAMERESULT, state);
		Assert.True(game.GetInning() >= 9);
		Assert.Equal(game.m_AwayTeamPoint.ToString(), Text("APoint"));
		Assert.Equal(game.m_HomeTeamPoint.ToString(), Text("BPoint"));
		Assert.True(Level.m_GameDataStorage.m_PersonalInfo.m_nPoint > points);
	}

	[Fact]
	public void HomerunDerbyEndsAfterFiveOutsAndKeepsTheBestScore()
	{
		StringWriter output = ToMenu();
		// a best score from an earlier derby
		Level.UpdateHomerunModeBestScore(50);
		Run.Commands(output, "click HomerunButton", "frames 300", "click EventClick2", "frames 5", "click LineupStartButton", "frames 5");
		Assert.EndsWith("level LoadingScene\nlevel HitLocalScene", output.ToString().Replace("\r", "").TrimEnd());
		HitLocalSceneManager derby = GameObject.Find("GameManager").GetComponent<HitLocalSceneManager>();
		int state = -1, since = 0, pitches = 0;
		for (int i = 0; i < 5000 && state != (int)HD_STATE.eHDS_RESULT; i++)
		{
			EngineHost.RunFrame();
			int s = derby.m_SceneState.GetSceneState();
			since = s == state ? since + 1 : 0;
			state = s;
			// a tap asks for the next pitch; one during the pitch swings
			if (s == (int)HD_STATE.eHDS_THROW_BALL ? since == 3 : since % 45 == 44)
			{
				derby.RJoystickOnPress(null);
				derby.RJoyStickOnRelease(null);
			}
			if (s == (int)HD_STATE.eHDS_THROW_BALL && since == 0)
				pitches++;
		}

		Assert.Equal((int)HD_STATE.eHDS_RESULT, state);
		Assert.True(pitches >= 5);
		// the best score kept and shown is the higher of the earlier best and this derby's score
		int score = int.Parse(Text("Score"));
		uint best = (uint)System.Math.Max(50, score);
		Assert.Equal(best, Level.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore);
		Assert.Equal(best.ToString(), Text("BestScore"));
	}
}
