using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// The developer scenes and tools, started as the editor plays an open scene: the start program's
// first level, its finger commands, the OnGUI button command and the add-component command.
[Collection("engine")]
public class DeveloperTests
{
	// MenuScene: a touch opens the mode menu, and the hit mode opens the home-run practice, whose
	// stadium, pitcher and batter list load without LoadingScene.
	[Fact]
	public void MenuSceneHitModeOpensTheHomerunPractice()
	{
		StringWriter output = Start("MenuScene");
		Run.Commands(output, "frames 5", "press 480 320", "frames 2", "release", "click HitModeButton", "frames 300");
		Assert.EndsWith("level MenuScene\nlevel HitLocalScene", output.ToString().Replace("\r", "").TrimEnd());
		Assert.True(GameObject.Find("BatterList").GetComponent<UIScrollList>().Count > 0);
		// the pitcher is made after the stadium and its fence ads
		Assert.NotNull(GameObject.Find("GameManager").GetComponent<HitLocalSceneManager>().m_PlayerPitcher);
	}

	// ThrowLocalScene: the change-up picked on the left stick, the throw timed on the right stick,
	// and the AI batter's turn, back to the next pitch's choice.
	[Fact]
	public void ThrowLocalScenePitchIsChosenThrownAndAnsweredByTheBatter()
	{
		StringWriter output = Start("ThrowLocalScene");
		PitcherLocalSceneManager scene = GameObject.Find("GameManager").GetComponent<PitcherLocalSceneManager>();
		// up and to the right of the left stick's centre (168, 187): the change-up
		Run.Commands(output, "frames 5", "press 218 237", "frames 2", "release", "frames 2");
		Assert.Equal((int)PITCHER_LOCAL_STATE.ePLS_THROW_TIMING_ING, scene.m_SceneState.GetSceneState());
		int chosen = scene.m_SceneUI.m_PrecdictNo;
		Assert.True(chosen > 0);
		Assert.NotEqual(GameRule.GetDefaultPicherPitchPos(scene.m_PlayerPitcher.GetPlayerData()), chosen);
		Run.Commands(output, "frames 10", "press 792 187", "frames 1", "release");
		Assert.Equal((int)PITCHER_LOCAL_STATE.ePLS_THROW_MOTION_ING, scene.m_SceneState.GetSceneState());

		HashSet<int> states = new HashSet<int>();
		HashSet<PLAYER_MOTION_TYPE> batter = new HashSet<PLAYER_MOTION_TYPE>();
		for (int i = 0; i < 600 && scene.m_SceneState.GetSceneState() != (int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING; i++)
		{
			EngineHost.RunFrame();
			states.Add(scene.m_SceneState.GetSceneState());
			batter.Add(scene.m_PlayerBatter.GetMotionEvent().GetLastMotionType());
		}

		Assert.Equal((int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING, scene.m_SceneState.GetSceneState());
		Assert.Contains((int)PITCHER_LOCAL_STATE.ePLS_BALL_MOVE, states);
		Assert.Equal(chosen, scene.GetCurrBallTypeID());
		Assert.True(batter.Overlaps(new[] { PLAYER_MOTION_TYPE.ePMT_B_SWING, PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1,
			PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 }));
		Assert.Equal("5", Text("ThrowCount"));
	}

	// A tool added to the running level with the prefab and values its inspector held, and its
	// OnGUI buttons: nine fielders placed, a ball hit toward the second baseman, and the point of
	// its flight nearest him marked; the scene's test player turned to one point, then to another.
	[Fact]
	public void ToolAddedByCommandRunsItsGUIButtons()
	{
		StringWriter output = Start("HitBallTest");
		Run.Commands(output, "add LevelManager s_LevelManager",
			"add HitBallTest HitBallTest:m_BoxPlayer=BoxPlayer:m_fLHValue=20:m_fLRValue=12:m_fHitForce=300", "frames 2",
			"gui CREATE_PLAYER", "frames 1", "gui HIT", "frames 1", "gui FIND NEAR", "frames 1");
		GameObject second = GameObject.Find(AIDEF_PLAYER_ROLE2.eADPR_SBMAN.ToString());
		Assert.Equal(0.9f, second.transform.position.y);
		Assert.True(second.transform.position.z > 20f);
		Assert.NotNull(GlobalData.GetSMHitBall());
		Assert.True(Vector3.Distance(GameObject.Find("Sphere").transform.position, second.transform.position) < 1.5f);
		Transform player = GameObject.Find("TestPlayer").transform;
		Run.Commands(output, "gui LOOK", "frames 1");
		Assert.Equal(45f, player.eulerAngles.y, 2);
		Run.Commands(output, "gui TURN", "frames 70");
		Assert.Equal(270f, player.eulerAngles.y, 2);
	}
}
