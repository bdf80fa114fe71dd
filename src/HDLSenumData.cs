using UnityEngine;

// Scene states of the match scenes. HDLSceneState, HitLocalSceneState and PitcherLocalSceneState
// all run on PITCHER_SCENESTATE (SetSceneState casts the int to it), so each state name below is
// the PITCHER_SCENESTATE value whose OnEnter/OnFUpdate does that step.

public enum HDLS_BASESET
{
	HDLS_INITIALIZE				= (int)PITCHER_SCENESTATE.ePS_INITIALIZE,
	HDLS_LINEUP					= (int)PITCHER_SCENESTATE.ePS_LINEUP,
	HDLS_BATTERADMISSION		= (int)PITCHER_SCENESTATE.ePS_BATTER_ADMISSION,
	HDLS_PREPARATION			= (int)PITCHER_SCENESTATE.ePS_PREPARE,
	HDLS_BATTING_PLAY			= (int)PITCHER_SCENESTATE.ePS_STEAL_BASE,
	HDLS_BATTING_STELLTHROW		= (int)PITCHER_SCENESTATE.ePS_PREDICTION,
	HDLS_PITCHING_COMMAND		= (int)PITCHER_SCENESTATE.ePS_THROWTIMING,
	HDLS_PITCHING_COMMAND_DONE	= (int)PITCHER_SCENESTATE.ePS_THROWMOTION,
	HDLS_PITCHHING_PROCESSING	= (int)PITCHER_SCENESTATE.ePS_THROW,
	HDLS_THROWEND				= (int)PITCHER_SCENESTATE.ePS_THROWEND,
	HDLS_DEADBALL				= (int)PITCHER_SCENESTATE.ePS_BALL_DEAD,
	HDLS_RESULTWAIT				= (int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT,
	HDLS_FOULBALL				= (int)PITCHER_SCENESTATE.ePS_FOUL_BALL,
	HDLS_SCORE					= (int)PITCHER_SCENESTATE.ePS_SCORE,
	HDLS_CHANGEINNING			= (int)PITCHER_SCENESTATE.ePS_VISUAL,
	HDLS_CALCPITCHING			= (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING,
	HDLS_CALCOUT				= (int)PITCHER_SCENESTATE.ePS_CALC_OUT,
	HDLS_TURNEND				= (int)PITCHER_SCENESTATE.ePS_TURN_END,
	HDLS_BUNTOUT				= (int)PITCHER_SCENESTATE.ePS_TURN_END_WAIT,
	HDLS_GAMERESULT				= (int)PITCHER_SCENESTATE.ePS_GAME_RESULT,
	HDLS_GROUND					= (int)PITCHER_SCENESTATE.ePS_GROUND,
	HDLS_PITCHERADMISSION		= (int)PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION,
	HDLS_DEADBALLWAIT			= (int)PITCHER_SCENESTATE.ePS_DEAD_BALL,
	HDLS_HOMERUN				= (int)PITCHER_SCENESTATE.ePS_HOMERUN_SCENE,
	HDLS_DEFENCEPOSISITION		= (int)PITCHER_SCENESTATE.ePS_DEFENCE_POSITION,
}

/// <summary>
/// Scene states as plain ints, compared with HDLSceneState.GetSceneState() directly.
/// </summary>
public static class HDLS
{
	public const int eHDLS_THROWING	= (int)HDLS_BASESET.HDLS_PREPARATION;
	public const int eHDLS_BATTING	= (int)HDLS_BASESET.HDLS_BATTING_PLAY;
	public const int eHDLS_REPLAY	= (int)HDLS_BASESET.HDLS_HOMERUN;
	/// <summary>
	/// No state of this scene is a fake tag, so the base buttons always throw on defence.
	/// </summary>
	public const int eHDLS_FAKE_TAG	= -1;
}

public enum HDLS_SCENE_STATE
{
	/// <summary>
	/// The live play, while the AI fields and runs.
	/// </summary>
	eHDLS_ST_AI_COMPUTATION = (int)HDLS_BASESET.HDLS_RESULTWAIT,
}

/// <summary>
/// Pitcher-side stick use: choosing the pitch while preparing, aiming it in the pitching command.
/// </summary>
public enum HDLS_MOTION_TYPE
{
	eMT_PITCHER_STAY			= (int)HDLS_BASESET.HDLS_PREPARATION,
	eMT_PITCHERTHROW_BALLMOVE	= (int)HDLS_BASESET.HDLS_PITCHING_COMMAND,
}

/// <summary>
/// States of the toggle buttons; 1 is the normal state the scene resets them to.
/// </summary>
public enum HDLS_PERFECT_BTN
{
	eHDLS_PB_WINNING_SHOT = 0,
}

public enum HDLS_GUESS_BTN
{
	eHDLS_GB_BATTING = 0,
}

/// <summary>
/// States of the home-run mode (HitLocalSceneManager).
/// </summary>
public enum HD_STATE
{
	eHDS_PLAY_INIT			= (int)PITCHER_SCENESTATE.ePS_INITIALIZE,
	eHDS_RUN_UP_LINEUP		= (int)PITCHER_SCENESTATE.ePS_LINEUP,
	eHDS_STEAL_BASE			= (int)PITCHER_SCENESTATE.ePS_STEAL_BASE,
	eHDS_THROW_WAIT			= (int)PITCHER_SCENESTATE.ePS_THROWMOTION,
	eHDS_THROW_BALL			= (int)PITCHER_SCENESTATE.ePS_THROW,
	eHDS_ENTER_HIT			= (int)PITCHER_SCENESTATE.ePS_HIT,
	eHDS_PLAY_BALL_RESULT	= (int)PITCHER_SCENESTATE.ePS_BALL_DEAD,
	eHDS_OUT_PLAY_ZONE		= (int)PITCHER_SCENESTATE.ePS_VISUAL,
	eHDS_NO_STRIKE_ZONE		= (int)PITCHER_SCENESTATE.ePS_TURN_END,
	eHDS_RESULT				= (int)PITCHER_SCENESTATE.ePS_GAME_RESULT,
}

/// <summary>
/// States of the pitching mode (PitcherLocalSceneManager).
/// </summary>
public enum PITCHER_LOCAL_STATE
{
	ePLS_INITIALIZE			= (int)PITCHER_SCENESTATE.ePS_INITIALIZE,
	ePLS_PREPARE_ING		= (int)PITCHER_SCENESTATE.ePS_PREPARE,
	ePLS_THROW_TIMING_ING	= (int)PITCHER_SCENESTATE.ePS_THROWTIMING,
	ePLS_THROW_MOTION_ING	= (int)PITCHER_SCENESTATE.ePS_THROWMOTION,
	ePLS_BALL_MOVE			= (int)PITCHER_SCENESTATE.ePS_THROW,
	ePLS_PITCHER_SWING_ING	= (int)PITCHER_SCENESTATE.ePS_HIT,
	ePLS_ANIMATION_ING		= (int)PITCHER_SCENESTATE.ePS_VISUAL,
	ePLS_RESULT_ING			= (int)PITCHER_SCENESTATE.ePS_TURN_END,
}

/// <summary>
/// Out lamps of the home-run mode UI.
/// </summary>
public enum eOUT_TYPE
{
	FIRST = 0,
	SECOND,
	THIRD,
	FOURTH,
	FIFTH,
	MAX_OUT,
}

/// <summary>
/// Pitcher entry slots: five starters, five relievers, then the closer.
/// </summary>
public enum PITCHER_INDEX_TYPE
{
	ePIT_SP1 = 0,
	ePIT_SP2,
	ePIT_SP3,
	ePIT_SP4,
	ePIT_SP5,
	ePIT_RP1,
	ePIT_RP2,
	ePIT_RP3,
	ePIT_RP4,
	ePIT_RP5,
	ePIT_CP1,
}

/// <summary>
/// States of the network pitching scene (PitcherSceneManager).
/// </summary>
public enum SCENE_STATE
{
	eSTAT_ENTER_INIT	= (int)PITCHER_SCENESTATE.ePS_INITIALIZE,
	eSTAT_STANDBY		= (int)PITCHER_SCENESTATE.ePS_PREPARE,
	eSTAT_PREDICT		= (int)PITCHER_SCENESTATE.ePS_PREDICTION,
	eSTAT_READY_THROW	= (int)PITCHER_SCENESTATE.ePS_THROWTIMING,
	eSTAT_WAIT_BATTER	= (int)PITCHER_SCENESTATE.ePS_THROW_WAIT,
	eSTAT_BALL_READY	= (int)PITCHER_SCENESTATE.ePS_THROWMOTION,
	eSTAT_THROW			= (int)PITCHER_SCENESTATE.ePS_THROW,
	eSTAT_BALL_END		= (int)PITCHER_SCENESTATE.ePS_THROWEND,
	eSTAT_HIT			= (int)PITCHER_SCENESTATE.ePS_HIT,
}

/// <summary>
/// States of the AI viewer (AIViewManager) on UClientSceneState, passed as ints.
/// </summary>
public static class SCENE_UI_STATE
{
	public const int SCENE_STATE_BEGIN	= (int)UCLIENT_SCENESTATE.eUS_THROW_STATE;
	public const int SCENE_STATE_DELAY	= (int)UCLIENT_SCENESTATE.eUS_HIT_STATE;
}
