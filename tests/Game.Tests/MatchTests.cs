using System.Collections.Generic;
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
		// the speed in effect (normal) is lit, then only the one tapped; the chance popup, hidden, takes no tap
		Assert.True(Lit("TBCNormalButton"));
		Assert.DoesNotContain("InterventionPopup_Title", Show());
		Run.Commands(output, "click TBCSlowButton", "click TBCFastButton", "click InterventionPopup_OK", "frames 5");
		Assert.True(Lit("TBCFastButton") && !Lit("TBCSlowButton") && !Lit("TBCNormalButton"));
		Assert.True(GameObject.Find("GameManager").GetComponent<HDLSceneManager>().m_TBCManager.m_On);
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

	static bool Lit(string name)
	{
		return GameObject.Find(name).GetComponent<UIRadioBtn>().Value;
	}

	// An exercise game against another team, from the menu through the loading scene to its first
	// pitch; the player, at home, pitches first.
	internal static HDLSceneManager StartExercise(StringWriter output)
	{
		Run.Commands(output, "click ExercisePlayButton", "frames 100", "click TeamCreateElement(Clone) 2", "frames 5",
			"click SelectCompleteButton", "frames 300", "click PlayGameButton", "frames 200");
		Assert.EndsWith("level LoadingScene\nlevel HitDefenceLocalScene", output.ToString().Replace("\r", "").TrimEnd());
		return GameObject.Find("GameManager").GetComponent<HDLSceneManager>();
	}

	// The option scene's auto contact button, from the menu, turns auto contact off: the batting box
	// then follows the left stick.
	internal static readonly string[] AutoContactOff = { "click Shortcut_SettingButton", "frames 100", "click AutoContactButton", "frames 5",
		"click Shortcut_BackButton", "frames 100" };

	// Whether a swing pressed now meets the pitch that has flown so many frames along its spline
	// for its flight time: the swing starts in the frame after the press and is judged as its clip
	// (0.3 s) ends, ten frames on, and meets a ball then between the strike zone's start and end
	// lines (1.8 m apart, about a frame's flight). The press falls in the frame whose judging,
	// within half a frame, finds the ball at the middle of the two.
	internal static bool InTime(Spline spline, float flight, int flown)
	{
		GameConfigReader config = GlobalData.GetLevelManager().m_GameConfig;
		float middle = config.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1f
			- (config.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE) + config.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE)) * 0.5f;
		return spline.FindPosition((flown + 11.5f) * EngineHost.FrameTime / flight).z <= middle;
	}

	// The base button of the base the lead runner runs to, or has to go back to after a catch, or
	// null when no runner runs.
	internal static string Ahead(HDLSceneManager game)
	{
		int lead = 0;
		for (int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; i++)
		{
			AIPlayer runner = game.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(i);
			// eABR_TO_1B..eABR_TO_HOME are 1..4, eABR_BACK_TO_1B..3B are 5..7
			if (runner != null && !runner.IsBaseReach() && runner.m_CurrRunningState != AI_BASE_RUNNING.eABR_NONE)
				lead = System.Math.Max(lead, ((int)runner.m_CurrRunningState - 1) % 4 + 1);
			// a runner who has to go back to his base after a catch (and is not going)
			else if (runner != null && runner.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE && runner.m_BoundenReturn != runner.m_CurrRunningState)
				lead = System.Math.Max(lead, ((int)runner.m_BoundenReturn - 1) % 4 + 1);
		}
		return lead == 0 ? null : new[] { "1BButton", "2BButton", "3BButton", "HBButton" }[lead - 1];
	}

	// An exercise game played all by hand (the play type exercise mode gives) against another team:
	// the player picks a pitch on the left stick and throws with the right one, throws the fielded
	// ball ahead of the lead runner; at bat, with auto contact off, he moves the batting box with the
	// left stick to where the pitch will cross and swings in time with the right stick until his
	// team's first single, then too early. The result goes to the server (N_GAME_RESULT, R_GAME_END),
	// whose answer pays the points, and a tap leaves for the menu. The hits are the day's records,
	// and MissionScene shows the single toward the daily hit mission (the server gives each daily
	// mission not done yet).
	[Fact]
	public void ExerciseMatchPlayedByHandReachesItsResultWithAHit()
	{
		StringWriter output = ToMenu();
		Run.Commands(output, AutoContactOff);
		HDLSceneManager game = StartExercise(output);
		HDLHitScene hit = game.m_HDLHitScene;
		TeamManager mine = game.GetAIPlayerManager().m_TeamManager[GlobalData.g_bMyHomeGround ? 1 : 0];
		MissionRecord records = Level.m_MissionManager.GetMissionRecordData();
		int points = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		int state = -1, since = 0, tutorial = 0;
		for (int i = 0; i < 60000 && state != (int)HDLS_BASESET.HDLS_GAMERESULT; i++)
		{
			Run.Commands(output, "frames 1");
			// the tutorial popups stop the play until their picture is tapped
			tutorial = GlobalData.GetTutorialManager().IsOnTutorial() ? tutorial + 1 : 0;
			if (tutorial > 0 && tutorial % 30 == 0)
				Run.Commands(output, "click tuto_Image");
			int s = hit.m_SceneState.GetSceneState();
			since = s == state ? since + 1 : 0;
			state = s;
			bool pitching = game.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER;
			bool single = records.GetDailyRecord(MISSION_RECORD_TYPE.B_HIT1) > 0;
			string press = null;
			if (!pitching && s == (int)HDLS_BASESET.HDLS_PITCHING_COMMAND_DONE && since == 1 && !single)
				MoveBox(output, hit.m_PitchFinalPos, hit.m_PlayerBatter, hit.m_PlayerPitcher, 0f);
			if (pitching && s == (int)HDLS_BASESET.HDLS_PREPARATION && since % 60 == 10)
				press = "press 144 240";
			else if (s == (int)HDLS_BASESET.HDLS_PITCHHING_PROCESSING && !pitching
				&& (single ? since == 0 : InTime(hit.m_Spline, hit.m_fSecPrtMeter, since + 1)))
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
			{
				Assert.Equal(game.m_AwayTeamPoint.ToString(), Text("AwayR"));
				Assert.Contains("  AwayR: ", Show());
			}
		}
		Run.Commands(output, "frames 100");
		// the result, and not the board between the halves, is shown
		Assert.Contains("  BPoint: ", Show());
		Assert.DoesNotContain("  AwayR: ", Show());

		Assert.Equal((int)HDLS_BASESET.HDLS_GAMERESULT, state);
		Assert.True(game.GetInning() >= 9);
		Assert.Equal(game.m_AwayTeamPoint.ToString(), Text("APoint"));
		Assert.Equal(game.m_HomeTeamPoint.ToString(), Text("BPoint"));
		Assert.True(mine.GetHit() >= 1);
		Assert.True(Level.m_GameDataStorage.m_PersonalInfo.m_nPoint > points);
		// the hits of the user's cards are the day's records
		Assert.Equal(1, records.GetDailyRecord(MISSION_RECORD_TYPE.B_HIT1));
		Assert.Equal(mine.GetHit(), records.GetDailyRecord(MISSION_RECORD_TYPE.B_HIT1) + records.GetDailyRecord(MISSION_RECORD_TYPE.B_HIT2)
			+ records.GetDailyRecord(MISSION_RECORD_TYPE.B_HIT3) + records.GetDailyRecord(MISSION_RECORD_TYPE.B_HOMERUN));

		Run.Commands(output, "press 480 320", "frames 2", "release", "frames 200", "click Shortcut_MissionButton", "frames 100");
		Assert.EndsWith("level SinglePlayMenuScene\nlevel MissionScene", output.ToString().Replace("\r", "").TrimEnd());
		// the day's hit mission, among the accepted missions the scene lists, shows the single
		List<MissionInfo> listed = Level.m_MissionManager.GetAcceptedMissionList().ConvertAll(Level.m_MissionManager.GetProgressMissionInfo)
			.FindAll(m => m != null && m.State != MISSION_STATE.COMPLETE && (m.Type == MISSION_TYPE.ASSIGN || m.Type == MISSION_TYPE.DAILY));
		int row = listed.FindIndex(m => m.m_SuccessConditionList[0].m_eVariable == MISSION_VARIABLES.TODAY_GET_B_HIT1);
		Run.Commands(output, "click Slot_ClickArea " + (row + 1), "frames 5");
		Assert.Equal("1/" + listed[row].m_SuccessConditionList[0].GetMaxValue(), Text("DetailGroup_ConditionCount1"));
	}

	// With auto contact off, a press on the left stick's board moves the batting box: here to where
	// the pitch will cross, lift boxes under it (the ball meets the box's upper part and is lifted).
	// False, and the box left, when the box cannot reach there.
	static bool MoveBox(StringWriter output, Vector3 pitch, AIPlayer batter, AIPlayer pitcher, float lift)
	{
		GameConfigReader config = GlobalData.GetLevelManager().m_GameConfig;
		Rect board = GameObject.Find("LeftStick").GetComponent<GUITexture>().pixelInset;
		float contact = pitcher.GetCardBaseInfo().IsLeftThrowHand() ? batter.m_AIPlayerData.BatterContactL() : batter.m_AIPlayerData.BatterContactR();
		float box = Mathf.Lerp(config.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN), config.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX), (contact - 40f) / 60f);
		// the box's centre on the board, from its middle, as a part of the board
		float x = pitch.x / config.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float y = (pitch.y - lift * box - config.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT)) / config.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) - 0.5f;
		if (Mathf.Abs(x) >= 0.55f || Mathf.Abs(y) >= 0.55f)
			return false;
		Run.Commands(output, "press " + (int)(board.center.x + board.width * x / GameUI.s_BattingAdjust)
			+ " " + (int)(board.center.y + board.height * y / GameUI.s_BattingAdjust), "frames 2", "release");
		return true;
	}

	// One derby to its result: until his first home run (a ball over the fence takes the derby out
	// of the play zone) the player, with auto contact off, moves the batting box with the left stick,
	// before each pitch, a little under where it will cross (the ball meets the box's upper part and
	// is lifted) and swings in time with the right stick, taking a pitch the box cannot reach; then
	// he swings early at every pitch, each a strike, up to the fifth out. A tap on the right stick
	// asks for the next pitch.
	static void PlayDerby(StringWriter output, HitLocalSceneManager derby, bool homer)
	{
		int state = -1, since = 0;
		bool swing = false;
		for (int i = 0; i < 5000 && state != (int)HD_STATE.eHDS_RESULT; i++)
		{
			Run.Commands(output, "frames 1");
			int s = derby.m_SceneState.GetSceneState();
			since = s == state ? since + 1 : 0;
			state = s;
			homer |= s == (int)HD_STATE.eHDS_OUT_PLAY_ZONE;
			if (s == (int)HD_STATE.eHDS_THROW_WAIT && since == 1 && !homer)
			{
				swing = MoveBox(output, derby.m_PitchFinalPos, derby.m_PlayerBatter, derby.m_PlayerPitcher, 0.4f);
			}
			if (s == (int)HD_STATE.eHDS_THROW_BALL ? (homer ? since == 0 : swing && InTime(derby.m_Spline, derby.m_fSecPrtMeter, since)) : since % 45 == 30)
				Run.Commands(output, "press 816 160", "frames 2", "release");
		}
		Assert.Equal((int)HD_STATE.eHDS_RESULT, state);
	}

	// The home-run derby, with the team's strongest batter (the highest power the lineup shows): the
	// swings lift the ball over the fence, and the result counts the home runs; the best score is
	// the derby's and stays the higher when a second derby is played; the menu button opens the menu
	// in play; the result's batter selection goes back to the line-up, whose main menu button leaves
	// for the menu.
	[Fact]
	public void HomerunDerbySwingsInTimeKeepTheBestScoreAndItsResultLeavesForTheMenu()
	{
		StringWriter output = ToMenu();
		Run.Commands(output, AutoContactOff);
		Run.Commands(output, "click HomerunButton", "frames 300");
		Assert.EndsWith("level LoadingScene\nlevel HitLocalScene", output.ToString().Replace("\r", "").TrimEnd());
		Run.Commands(output, "show");
		int strongest = 0, power = -1, row = 0;
		foreach (string line in output.ToString().Split('\n'))
		{
			if (!line.Contains("Info_Power:"))
				continue;
			int pow = int.Parse(line.Substring(line.IndexOf("POW ") + 4).TrimEnd('\'', '\r'));
			row++;
			if (pow > power)
			{
				power = pow;
				strongest = row;
			}
		}
		Run.Commands(output, "click EventClick2 " + strongest, "frames 5", "click LineupStartButton", "frames 5");
		HitLocalSceneManager derby = GameObject.Find("GameManager").GetComponent<HitLocalSceneManager>();
		// the menu button opens the menu, where the line-up's start button, hidden, takes no tap; the menu's return closes it
		Run.Commands(output, "click UIMenuButton", "click LineupStartButton", "frames 5");
		Assert.True(GameObject.Find("UILayerMenu").activeSelf);
		Run.Commands(output, "click MenuReturnButton");
		Assert.True(GameObject.Find("UILayerGamePlay").activeSelf);

		PlayDerby(output, derby, false);
		Assert.True(int.Parse(Text("HomerunCount")) >= 1);
		int score = int.Parse(Text("Score"));
		Assert.Equal((uint)score, Level.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore);
		Assert.Equal(score.ToString(), Text("BestScore"));

		// a second derby all swung early scores less
		Run.Commands(output, "click ResultRestartButton", "frames 5");
		PlayDerby(output, derby, true);
		uint best = (uint)System.Math.Max(score, int.Parse(Text("Score")));
		Assert.Equal(best, Level.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore);
		Assert.Equal(best.ToString(), Text("BestScore"));
		Run.Commands(output, "click ResultBatterSelButton", "frames 5", "click LineupMainMenuButton", "frames 100");
		Assert.EndsWith("level SinglePlayMenuScene", output.ToString().Replace("\r", "").TrimEnd());
	}

	// Exercise matches in one run, two or more until a home run with a runner on (the second makes
	// its balls anew: the first's went with its scene), each to its result with no exception; at bat
	// the player swings in time for the fence at each pitch the box reaches, moved a little under it:
	// a home run scores the runners on base and the batter, each once; a ball bounced over the fence
	// (a dead ball, not the home-run scene) puts the batter on second; the board shows the result
	// screen's runs.
	[Fact]
	public void ASecondExerciseMatchInOneRunReachesItsResultAndHomeRunsScoreTheBatter()
	{
		StringWriter output = ToMenu();
		Run.Commands(output, AutoContactOff);
		int homers = 0;
		for (int match = 0; match < 2 || homers == 0 && match < 4; match++)
		{
			HDLSceneManager game = StartExercise(output);
			HDLHitScene hit = game.m_HDLHitScene;
			AIBaseRunnerManager bases = game.GetAIPlayerManager().m_BaseRunnerManager;
			int state = -1, since = 0, tutorial = 0, before = 0, runners = 0, homer = -1;
			AIPlayer bounced = null;
			bool swing = false;
			for (int i = 0; i < 200000 && state != (int)HDLS_BASESET.HDLS_GAMERESULT; i++)
			{
				Run.Commands(output, "frames 1");
				tutorial = GlobalData.GetTutorialManager().IsOnTutorial() ? tutorial + 1 : 0;
				if (tutorial > 0 && tutorial % 30 == 0)
					Run.Commands(output, "click tuto_Image");
				int s = hit.m_SceneState.GetSceneState();
				since = s == state ? since + 1 : 0;
				state = s;
				bool pitching = game.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER;
				int runs = game.m_InningType == INNING_TYPE.eIT_TOP ? game.m_AwayTeamPoint : game.m_HomeTeamPoint;
				if (since == 0 && s == (int)HDLS_BASESET.HDLS_HOMERUN && !pitching)
					homer = before + runners + 1;
				if (since == 0 && s == (int)HDLS_BASESET.HDLS_DEADBALL && !pitching)
					bounced = hit.m_PlayerBatter;
				// at the next pitch the play is settled
				if (!pitching && s == (int)HDLS_BASESET.HDLS_PITCHING_COMMAND_DONE && since == 1)
				{
					if (homer >= 0)
						Assert.Equal(homer, runs);
					homers += homer >= 0 && runners > 0 ? 1 : 0;
					if (bounced != null)
						Assert.Same(bounced, bases.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER));
					homer = -1;
					bounced = null;
					before = runs;
					runners = bases.GetBaseRunnerCount();
					swing = MoveBox(output, hit.m_PitchFinalPos, hit.m_PlayerBatter, hit.m_PlayerPitcher, 0.35f);
				}
				string press = null;
				if (pitching && s == (int)HDLS_BASESET.HDLS_PREPARATION && since % 60 == 10)
					press = "press 144 240";
				else if (s == (int)HDLS_BASESET.HDLS_PITCHHING_PROCESSING && !pitching && swing && InTime(hit.m_Spline, hit.m_fSecPrtMeter, since + 1))
					press = "press 816 160";
				else if (since % 60 == 10 && (s == (int)HDLS_BASESET.HDLS_PITCHING_COMMAND || s == (int)HDLS_BASESET.HDLS_BATTING_PLAY
					|| s == (int)HDLS_BASESET.HDLS_CALCPITCHING || s == (int)HDLS_BASESET.HDLS_DEADBALLWAIT))
					press = "press 816 160";
				if (press != null)
					Run.Commands(output, press, "frames 2", "release");
				if (pitching && s == (int)HDLS_BASESET.HDLS_RESULTWAIT && since % 30 == 20 && Ahead(game) != null)
					Run.Commands(output, "click " + Ahead(game));
			}
			Run.Commands(output, "frames 100");

			Assert.Equal((int)HDLS_BASESET.HDLS_GAMERESULT, state);
			Assert.Equal(Text("GameResultAwayR"), Text("APoint"));
			Assert.Equal(Text("GameResultHomeR"), Text("BPoint"));
			Assert.Empty(EngineHost.Exceptions);
			Run.Commands(output, "press 480 320", "frames 2", "release", "frames 200");
		}
		// a home run with a runner on
		Assert.True(homers >= 1);
	}
}
