using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// The match's own controls, in an exercise game played by hand (HitDefenceLocalScene): the
// batter's auto contact button, the batting box held with one finger while the other swings,
// and the count's lamps.
[Collection("engine")]
public class MatchControlTests
{
	// Plays on by hand until done(state, frames in it) holds: the tutorial's pictures tapped, a pitch
	// picked on the left stick and thrown with the right, the fielded ball thrown ahead of the lead
	// runner, the right stick tapped to go on; at bat every pitch is taken. Fails after so many frames.
	static void PlayUntil(StringWriter output, HDLSceneManager game, System.Func<int, int, bool> done, int frames = 30000)
	{
		HDLHitScene hit = game.m_HDLHitScene;
		int state = -1, since = 0;
		for (int i = 0; i < frames; i++)
		{
			Run.Commands(output, "frames 1");
			if (GlobalData.GetTutorialManager().IsOnTutorial() && i % 30 == 0)
				Run.Commands(output, "click tuto_Image");
			int s = hit.m_SceneState.GetSceneState();
			since = s == state ? since + 1 : 0;
			state = s;
			if (done(s, since))
				return;
			bool pitching = game.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER;
			if (pitching && s == (int)HDLS_BASESET.HDLS_PREPARATION && since % 60 == 10)
				Run.Commands(output, "press 144 240", "frames 2", "release");
			else if (since % 60 == 10 && (pitching && s == (int)HDLS_BASESET.HDLS_PITCHING_COMMAND || s == (int)HDLS_BASESET.HDLS_BATTING_PLAY
				|| s == (int)HDLS_BASESET.HDLS_CALCPITCHING || s == (int)HDLS_BASESET.HDLS_DEADBALLWAIT))
				Run.Commands(output, "press 816 160", "frames 2", "release");
			if (pitching && s == (int)HDLS_BASESET.HDLS_RESULTWAIT && since % 30 == 20 && MatchTests.Ahead(game) != null)
				Run.Commands(output, "click " + MatchTests.Ahead(game));
		}
		Assert.Fail("the match did not get there");
	}

	// The batter's auto contact button, shown before each pitch, turns the setting (on for a new
	// player) off and back on.
	[Fact]
	public void InMatchAutoContactButtonChangesTheSetting()
	{
		StringWriter output = ToMenu();
		HDLSceneManager game = MatchTests.StartExercise(output);
		PlayUntil(output, game, (s, since) => game.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && s == (int)HDLS_BASESET.HDLS_BATTING_PLAY && since == 5);
		GameConfigData config = Level.m_GameDataStorage.m_gameConfig;
		Assert.True(config.m_AutoTracking);
		Run.Commands(output, "click PlayAutoContactButton", "frames 5");
		Assert.False(config.m_AutoTracking);
		Run.Commands(output, "click PlayAutoContactButton", "frames 5");
		Assert.True(config.m_AutoTracking);
	}

	// With auto contact off, for a pitch to the left half that the centred box would miss, the
	// second finger holds the batting box on the left stick's board where the pitch will cross
	// while the first swings in time on the right stick: the box stays there, and the bat meets
	// the ball. (One finger alone slides off the board to the right stick, taking the box to its
	// right edge, and its release would centre it.) The swing's clip ends nine or ten frames on as
	// the frames' times add up, so a swing that comes early is tried a frame later at such a pitch.
	[Fact]
	public void BoxHeldWithOneFingerWhileTheOtherSwingsMeetsThePitch()
	{
		StringWriter output = ToMenu();
		Run.Commands(output, MatchTests.AutoContactOff);
		HDLSceneManager game = MatchTests.StartExercise(output);
		HDLHitScene hit = game.m_HDLHitScene;
		GameConfigReader config = GlobalData.GetLevelManager().m_GameConfig;
		float width = config.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH), height = config.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		Vector2 centre = new Vector2(0f, config.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT) + height * 0.5f);
		// the pitch's crossing on the board, from its middle, as a part of the board
		float x = 0f, y = 0f;
		bool met = false;
		for (int late = 0; late < 6 && !met; late++)
		{
			PlayUntil(output, game, (s, since) =>
			{
				if (game.m_PlayType != PLAY_SCENE_TYPE.ePST_BATTER || s != (int)HDLS_BASESET.HDLS_PITCHING_COMMAND_DONE || since < 1
					|| GlobalData.GetTutorialManager().IsOnTutorial())
					return false;
				Vector3 pitch = hit.m_PitchFinalPos;
				float contact = hit.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() ? hit.m_PlayerBatter.m_AIPlayerData.BatterContactL() : hit.m_PlayerBatter.m_AIPlayerData.BatterContactR();
				x = pitch.x / width;
				y = (pitch.y - centre.y) / height;
				return pitch.x < 0f && Mathf.Abs(x) < 0.5f && Mathf.Abs(y) < 0.5f && !GameRule.CheckContactBoxExtInside(contact, pitch, centre);
			});
			Rect board = GameObject.Find("LeftStick").GetComponent<GUITexture>().pixelInset;
			Run.Commands(output, "press 2 " + (int)(board.center.x + board.width * x / GameUI.s_BattingAdjust)
				+ " " + (int)(board.center.y + board.height * y / GameUI.s_BattingAdjust), "frames 1");
			for (int i = 0; i < 300 && hit.m_SceneState.GetSceneState() != (int)HDLS_BASESET.HDLS_PITCHHING_PROCESSING; i++)
				Run.Commands(output, "frames 1");
			for (int flown = 0; flown < 100 && !MatchTests.InTime(hit.m_Spline, hit.m_fSecPrtMeter, flown + 1 - late % 2); flown++)
				Run.Commands(output, "frames 1");
			Assert.Null(GlobalData.GetBallPhysic());
			Run.Commands(output, "press 816 160", "frames 2", "release", "frames 12");
			// the ball the bat met flies
			met = GlobalData.GetBallPhysic() != null;
			Run.Commands(output, "release 2");
		}
		Assert.True(met);
	}

	// The count's lamps: as many ball, strike and out lamps are lit (shown) as the count has, at bat
	// before a pitch with a ball, a strike and an out on the count.
	[Fact]
	public void ShowListsTheLampsOfTheCount()
	{
		StringWriter output = ToMenu();
		HDLSceneManager game = MatchTests.StartExercise(output);
		PlayUntil(output, game, (s, since) => s == (int)HDLS_BASESET.HDLS_BATTING_PLAY && since == 5
			&& game.GetBallCount() > 0 && game.GetStrikeCount() > 0 && game.GetOutCount() > 0);
		string shown = Show();
		Assert.Equal(game.GetBallCount(), System.Text.RegularExpressions.Regex.Matches(shown, "  BallBTN[1-3]: UIButton").Count);
		Assert.Equal(game.GetStrikeCount(), System.Text.RegularExpressions.Regex.Matches(shown, "  SKBTN[1-2]: UIButton").Count);
		Assert.Equal(game.GetOutCount(), System.Text.RegularExpressions.Regex.Matches(shown, "  OUTBTN[1-2]: UIButton").Count);
	}

	// A throw to a base to hold a runner ends no at-bat. At bat the player swings in time, but takes
	// the pitches while a runner is on whom the AI pitcher may throw to hold before a pitch (one of
	// speed 70 or more: 7 to 20 throws in a hundred taps); a match that ends before such a throw
	// comes with strikes on is followed by another. After the throw the same batter is at bat with
	// his count, and swinging early (a strike each) he strikes out at his third strike.
	[Fact]
	public void AThrowToHoldARunnerKeepsTheBattersCount()
	{
		StringWriter output = ToMenu();
		HDLSceneManager game = null;
		AIPlayer batter = null;
		for (int match = 0; batter == null; match++)
		{
			Assert.True(match < 3);
			if (match > 0)
				Run.Commands(output, "press 480 320", "frames 2", "release", "frames 200");
			game = MatchTests.StartExercise(output);
			HDLHitScene hit = game.m_HDLHitScene;
			AIPlayerManager ai = game.GetAIPlayerManager();
			PlayUntil(output, game, (s, since) =>
			{
				AIPlayer held;
				bool batting = game.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER;
				if (batting && s == (int)HDLS_BASESET.HDLS_PITCHHING_PROCESSING && (ai.FindRunnerHoldTarget(out held) == AIBASE_PLAYER_ROLE.eABPR_NONE
					|| held.m_AIPlayerData.CommonSpeed(held.GetAIRole()) < 70f) && MatchTests.InTime(hit.m_Spline, hit.m_fSecPrtMeter, since + 1)
					&& !MatchTests.InTime(hit.m_Spline, hit.m_fSecPrtMeter, since))
					Run.Commands(output, "press 816 160", "frames 2", "release");
				return s == (int)HDLS_BASESET.HDLS_GAMERESULT || batting && s == (int)HDLS_BASESET.HDLS_RESULTWAIT
					&& ai.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS && game.GetStrikeCount() > 0;
			}, 100000);
			if (ai.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
				batter = hit.m_PlayerBatter;
		}
		int balls = game.GetBallCount(), strikes = game.GetStrikeCount(), outs = game.GetOutCount();
		PlayUntil(output, game, (s, since) => s == (int)HDLS_BASESET.HDLS_BATTING_PLAY);
		Assert.Same(batter, game.m_HDLHitScene.m_PlayerBatter);
		Assert.Equal(balls, game.GetBallCount());
		Assert.Equal(strikes, game.GetStrikeCount());
		PlayUntil(output, game, (s, since) =>
		{
			if (s == (int)HDLS_BASESET.HDLS_PITCHHING_PROCESSING && since == 0)
				Run.Commands(output, "press 816 160", "frames 2", "release");
			return game.GetStrikeCount() == 3;
		});
		Assert.Same(batter, game.m_HDLHitScene.m_PlayerBatter);
		// the out counts in the next frame (the half's third out clears the outs, the game's leaves 3)
		Run.Commands(output, "frames 1");
		Assert.Equal((outs + 1) % 3, game.GetOutCount() % 3);
		Assert.Empty(EngineHost.Exceptions);
	}
}
