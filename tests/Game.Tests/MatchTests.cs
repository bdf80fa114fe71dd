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

	// Whether a swing pressed now meets the pitch, judged from the ball as the batter sees it: the
	// swing is judged as its clip ends, nine frames on, and meets a ball then between the strike
	// zone's start and end lines. lastZ is the ball's distance from home a frame before.
	static bool InTime(ref float lastZ)
	{
		GameObject ball = GlobalData.GetPitcherThrowBall();
		GameConfigReader config = GlobalData.GetLevelManager().m_GameConfig;
		float z = ball == null ? float.MaxValue : ball.transform.position.z;
		float middle = config.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1f
			- (config.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE) + config.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE)) * 0.5f;
		bool now = ball != null && lastZ != float.MaxValue && z - 9.5f * (lastZ - z) <= middle;
		lastZ = z;
		return now;
	}

	// The base button of the base the lead runner runs to, or null when no runner runs.
	static string Ahead(HDLSceneManager game)
	{
		int lead = 0;
		for (int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; i++)
		{
			AIPlayer runner = game.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(i);
			// eABR_TO_1B..eABR_TO_HOME are 1..4, eABR_BACK_TO_1B..3B are 5..7
			if (runner != null && !runner.IsBaseReach() && runner.m_CurrRunningState != AI_BASE_RUNNING.eABR_NONE)
				lead = System.Math.Max(lead, ((int)runner.m_CurrRunningState - 1) % 4 + 1);
		}
		return lead == 0 ? null : new[] { "1BButton", "2BButton", "3BButton", "HBButton" }[lead - 1];
	}

	// An exercise game played all by hand (the play type exercise mode gives): the player picks a pitch
	// on the left stick and throws with the right one, throws the fielded ball ahead of the lead
	// runner, and at bat readies with the right stick and swings in time until his team's first hit,
	// then too early. The result goes to the server (N_GAME_RESULT, R_GAME_END), whose answer pays
	// the points; the hits count toward the day's mission, and a tap leaves for the menu.
	[Fact]
	public void ExerciseMatchPlayedByHandReachesItsResultWithAHit()
	{
		StringWriter output = ToMenu();
		Run.Commands(output, "click ExercisePlayButton", "frames 100", "click SelectCompleteButton", "frames 300",
			"click PlayGameButton", "frames 200");
		Assert.EndsWith("level LoadingScene\nlevel HitDefenceLocalScene", output.ToString().Replace("\r", "").TrimEnd());
		HDLSceneManager game = GameObject.Find("GameManager").GetComponent<HDLSceneManager>();
		TeamManager mine = game.GetAIPlayerManager().m_TeamManager[GlobalData.g_bMyHomeGround ? 1 : 0];
		int points = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		int state = -1, since = 0, tutorial = 0;
		float ballZ = float.MaxValue;
		for (int i = 0; i < 60000 && state != (int)HDLS_BASESET.HDLS_GAMERESULT; i++)
		{
			Run.Commands(output, "frames 1");
			// the tutorial popups stop the play until their picture is tapped
			tutorial = GlobalData.GetTutorialManager().IsOnTutorial() ? tutorial + 1 : 0;
			if (tutorial > 0 && tutorial % 30 == 0)
				Run.Commands(output, "click tuto_Image");
			int s = game.m_HDLHitScene.m_SceneState.GetSceneState();
			since = s == state ? since + 1 : 0;
			if (since == 0)
				ballZ = float.MaxValue;
			state = s;
			bool pitching = game.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER;
			string press = null;
			if (pitching && s == (int)HDLS_BASESET.HDLS_PREPARATION && since % 60 == 10)
				press = "press 144 240";
			else if (s == (int)HDLS_BASESET.HDLS_PITCHHING_PROCESSING && !pitching
				&& (mine.GetHit() == 0 ? InTime(ref ballZ) : since == 0))
				press = "press 816 160";
			else if (since % 60 == 10 && (s == (int)HDLS_BASESET.HDLS_PITCHING_COMMAND || s == (int)HDLS_BASESET.HDLS_BATTING_PLAY
				|| s == (int)HDLS_BASESET.HDLS_CALCPITCHING || s == (int)HDLS_BASESET.HDLS_DEADBALLWAIT))
				press = "press 816 160";
			if (press != null)
				Run.Commands(output, press, "frames 2", "release");
			if (pitching && s == (int)HDLS_BASESET.HDLS_RESULTWAIT && since % 30 == 20 && Ahead(game) != null)
				Run.Commands(output, "click " + Ahead(game));
			// the board between the halves shows the runs
			if (s == (int)HDLS_BASESET.HDLS_CHANGEINNING && since == 1)
				Assert.Equal(game.m_AwayTeamPoint.ToString(), Text("AwayR"));
		}
		Run.Commands(output, "frames 100");

		Assert.Equal((int)HDLS_BASESET.HDLS_GAMERESULT, state);
		Assert.True(game.GetInning() >= 9);
		Assert.Equal(game.m_AwayTeamPoint.ToString(), Text("APoint"));
		Assert.Equal(game.m_HomeTeamPoint.ToString(), Text("BPoint"));
		Assert.True(mine.GetHit() >= 1);
		Assert.True(Level.m_GameDataStorage.m_PersonalInfo.m_nPoint > points);
		Assert.True(Level.m_MissionManager.GetMissionRecordData().GetDailyRecord(MISSION_RECORD_TYPE.B_HIT1)
			+ Level.m_MissionManager.GetMissionRecordData().GetDailyRecord(MISSION_RECORD_TYPE.B_HIT2) >= 1);

		Run.Commands(output, "press 480 320", "frames 2", "release", "frames 200", "click Shortcut_MissionButton", "frames 100");
		Assert.EndsWith("level SinglePlayMenuScene\nlevel MissionScene", output.ToString().Replace("\r", "").TrimEnd());
	}

	// The home-run derby: a tap on the right stick asks for each pitch and one in time swings; the
	// swings meet the ball and score, the best score is kept, and the result's main menu button
	// leaves for the menu.
	[Fact]
	public void HomerunDerbySwingsInTimeKeepTheBestScoreAndItsResultLeavesForTheMenu()
	{
		StringWriter output = ToMenu();
		// a best score from an earlier derby
		Level.UpdateHomerunModeBestScore(50);
		Run.Commands(output, "click HomerunButton", "frames 300", "click EventClick2", "frames 5", "click LineupStartButton", "frames 5");
		Assert.EndsWith("level LoadingScene\nlevel HitLocalScene", output.ToString().Replace("\r", "").TrimEnd());
		HitLocalSceneManager derby = GameObject.Find("GameManager").GetComponent<HitLocalSceneManager>();
		int state = -1, since = 0, hits = 0;
		float ballZ = float.MaxValue;
		for (int i = 0; i < 5000 && state != (int)HD_STATE.eHDS_RESULT; i++)
		{
			Run.Commands(output, "frames 1");
			int s = derby.m_SceneState.GetSceneState();
			since = s == state ? since + 1 : 0;
			if (since == 0)
				ballZ = float.MaxValue;
			state = s;
			if (s == (int)HD_STATE.eHDS_ENTER_HIT && since == 0)
				hits++;
			// a tap asks for the next pitch; one in time swings
			if (s == (int)HD_STATE.eHDS_THROW_BALL ? InTime(ref ballZ) : since % 45 == 30)
				Run.Commands(output, "press 816 160", "frames 2", "release");
		}

		Assert.Equal((int)HD_STATE.eHDS_RESULT, state);
		Assert.True(hits >= 1);
		// the best score kept and shown is the higher of the earlier best and this derby's score
		int score = int.Parse(Text("Score"));
		Assert.True(score > 0);
		uint best = (uint)System.Math.Max(50, score);
		Assert.Equal(best, Level.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore);
		Assert.Equal(best.ToString(), Text("BestScore"));
		Run.Commands(output, "click ResultMainMenuButton", "frames 100");
		Assert.EndsWith("level SinglePlayMenuScene", output.ToString().Replace("\r", "").TrimEnd());
	}
}
