/*
 * Runs a queued state machine for the client scene. SetSceneState only enqueues a state, and
 * Update applies queued states in order, calling OnExit on the old state and OnEnter on the new
 * one, then runs the current state's per-frame handler. Most handlers forward to the AIViewManager
 * and read timing from UCArenaInfo, so both setters must be called before the first state that
 * uses them is entered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UClientSceneState : SceneState2
{
	#region Class Members
	Queue<UCLIENT_SCENESTATE> m_StateMsgQueue = null;
	UCLIENT_SCENESTATE m_SceneState = UCLIENT_SCENESTATE.eUS_NONE;

	AIViewManager m_AIManager = null;
	UCArenaInfo m_ArenaInfo = null;

	CustomTimer m_StateTimer;
	#endregion Class Member

	#region Constructor Destructor
	public UClientSceneState()
	{
		m_StateMsgQueue = new Queue<UCLIENT_SCENESTATE>();
		m_StateTimer = new CustomTimer();
	}

	~UClientSceneState()
	{ }
	#endregion Constructor Destructor

	#region ClassObject
	public override bool Initialize(ClassObject obj)
	{
		return true;
	}

	public override void Destroy()
	{ }
	#endregion ClassObject
	
	#region SceneState2
	public override void Update()
	{
		// All queued messages are applied in one Update; each intermediate state gets OnEnter and
		// OnExit but no per-frame update, and a count over one is logged.
		if (m_StateMsgQueue.Count > 0)
		{
			if (m_StateMsgQueue.Count > 1)
			{
				Debug.LogError(" Scene Change Message Count :" + m_StateMsgQueue.Count);
			}

			UCLIENT_SCENESTATE Msg = UCLIENT_SCENESTATE.eUS_NONE;
			do
			{
				Msg = m_StateMsgQueue.Dequeue();

				// The initial eUS_NONE state has no exit handler, so leaving it skips OnExit.
				if (m_SceneState != UCLIENT_SCENESTATE.eUS_NONE)
				{
					Debug.LogError("OnExit Scene : " + m_SceneState);
					OnExit();
				}
				m_SceneState = Msg;
				Debug.LogError("OnEnter Scene : " + m_SceneState);
				// The previous state is not passed along; OnEnter ignores its argument.
				OnEnter(0);
			}
			while (m_StateMsgQueue.Count > 0);
		}

		switch (m_SceneState)
		{
			case UCLIENT_SCENESTATE.eUS_NONE:
				break;
			case UCLIENT_SCENESTATE.eUS_SCENE_PREPARE:
				OnUpdateScenePrepare();
				break;
			case UCLIENT_SCENESTATE.eUS_PREPARE_STATE:
				break;
			case UCLIENT_SCENESTATE.eUS_LINEUP_STATE:
				break;
			case UCLIENT_SCENESTATE.eUS_THROW_PREPARE_STATE:
				OnUpdateThrowPrepareState();
				break;
			case UCLIENT_SCENESTATE.eUS_THROW_STATE:
				OnUpdateThrowState();
				break;
			case UCLIENT_SCENESTATE.eUS_THROW_END_STATE:
				OnUpdateThrowEndState();
				break;
			case UCLIENT_SCENESTATE.eUS_HIT_STATE:
				OnUpdateHitState();
				break;
		}
	}

	public override void SetSceneState(int state)
	{
		// The cast accepts any int; values outside the enum match no case in the switches and do
		// nothing.
		UCLIENT_SCENESTATE Msg = (UCLIENT_SCENESTATE)state;
		m_StateMsgQueue.Enqueue(Msg);
	}

	public override int GetSceneState()
	{
		return (int)m_SceneState;
	}

	public override ClassObject GetClassObject(int classObject)
	{ return null; }

	public override void OnEnter(int lastScene)
	{
		switch (m_SceneState)
		{
			case UCLIENT_SCENESTATE.eUS_NONE:
				break;
			case UCLIENT_SCENESTATE.eUS_SCENE_PREPARE:
				OnEnterScenePrepare();
				break;
			case UCLIENT_SCENESTATE.eUS_PREPARE_STATE:
				OnEnterPrepare();
				break;
			case UCLIENT_SCENESTATE.eUS_LINEUP_STATE:
				break;
			case UCLIENT_SCENESTATE.eUS_THROW_PREPARE_STATE:
				OnEnterThrowPrepareState();
				break;
			case UCLIENT_SCENESTATE.eUS_THROW_STATE:
				OnEnterThrowState();
				break;
			case UCLIENT_SCENESTATE.eUS_THROW_END_STATE:
				OnEnterThrowEndState();
				break;
			case UCLIENT_SCENESTATE.eUS_HIT_STATE:
				OnEnterHitState();
				break;
		}
	}

	public override void OnExit()
	{
		switch (m_SceneState)
		{
			case UCLIENT_SCENESTATE.eUS_NONE:
				break;
			case UCLIENT_SCENESTATE.eUS_SCENE_PREPARE:
				OnExitScenePrepare();
				break;
			case UCLIENT_SCENESTATE.eUS_PREPARE_STATE:
				break;
			case UCLIENT_SCENESTATE.eUS_LINEUP_STATE:
				break;
			case UCLIENT_SCENESTATE.eUS_THROW_PREPARE_STATE:
				OnExitThrowPrepareState();
				break;
			case UCLIENT_SCENESTATE.eUS_THROW_STATE:
				OnExitThrowState();
				break;
			case UCLIENT_SCENESTATE.eUS_THROW_END_STATE:
				OnExitThrowEndState();
				break;
			case UCLIENT_SCENESTATE.eUS_HIT_STATE:
				OnExitHitState();
				break;
		}
	}
	#endregion SceneState2
	
	#region Set Players
	public void SetAIViewManager(AIViewManager viewManager)
	{
		m_AIManager = viewManager;
	}

	public void SetArenaInfo(UCArenaInfo arenaInfo)
	{
		m_ArenaInfo = arenaInfo;
	}
	#endregion Set Players

	#region Methods
	void OnEnterScenePrepare()
	{
		// The inning attack value is cast directly to TEAM_TYPE before the scene is built.
		m_AIManager.SetAttackTeam((TEAM_TYPE)m_ArenaInfo.GetInningAttackType());
		m_AIManager.BuildForScenePrepare();
	}
	void OnUpdateScenePrepare()
	{ }
	void OnExitScenePrepare()
	{ }

	void OnEnterPrepare()
	{
		m_AIManager.OnEntePrepare();
	}

	void OnEnterThrowPrepareState()
	{
		m_AIManager.OnEnterThrowPrepare();
	}
	void OnUpdateThrowPrepareState()
	{ }
	void OnExitThrowPrepareState()
	{ }
	
	void OnEnterThrowState()
	{
		m_StateTimer.Active = true;
	}
	void OnUpdateThrowState()
	{
		// Update is called from UClient.FixedUpdate, where Unity's Time.deltaTime yields the fixed
		// step.
		m_StateTimer.Time += Time.deltaTime;
		float fs = m_ArenaInfo.GetGameInfo().GetBallFSMeter();
		if (m_StateTimer.Time < fs)
		{
			// t is the elapsed fraction of the throw: with fs 0.5 and a timer of 0.2, t is 0.4; it
			// stays below 1 here.
			float t = m_StateTimer.Time / fs;
			m_AIManager.OnThrowUpdate(t);
		}
		else
		{
			Debug.Log(" SetSceneState : UCLIENT_SCENESTATE.eUS_THROW_END_STATE");
			// The end state is only queued, so it takes effect at the start of the next Update.
			this.SetSceneState((int)UCLIENT_SCENESTATE.eUS_THROW_END_STATE);
		}

	}
	void OnExitThrowState()
	{ }

	void OnEnterThrowEndState()
	{
		m_AIManager.OnEnterThrowEnd();
	}
	void OnUpdateThrowEndState()
	{ }
	void OnExitThrowEndState()
	{ }

	void OnEnterHitState()
	{}
	void OnUpdateHitState()
	{}
	void OnExitHitState()
	{ }
	#endregion Methods
}
