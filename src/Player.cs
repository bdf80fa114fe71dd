using UnityEngine;

/// <summary>
/// A player model outside the match AI: the batter, pitcher and catcher of the practice and
/// display scenes (GameRule.CreatePlayer / CreatePlayerForDisplay) and the network players of
/// PlayerManager. Motions are played through the model's MotionEvent, as AIPlayer does.
/// </summary>
public class Player
{
	public uint					m_ServerID		= 0;
	public MAIN_ROLE			m_eMainRole		= MAIN_ROLE.eMR_NONE;
	public GAME_ROLE			m_eGameRole		= GAME_ROLE.eGR_NONE;
	public BPlayerCardBaseInfo	m_PlayerData	= null;

	private GameObject			m_BaseObject	= null;
	private BipedLinker			m_BipedLinker	= null;
	private MotionEvent			m_MotionEvent	= null;
	private BPlayerTeamUniform	m_TeamUniform	= null;
	private PLAYER_EQUIP_TYPE	m_EquipType		= PLAYER_EQUIP_TYPE.ePET_ATTACKER;
	private bool				m_bIsLeftHitter	= false;

	// Same layout as AIPlayer: hit motions in 0..28, pitch motions in 130..146.
	private uint[]				m_PlayerMotionTypeList = new uint[237];

	public void SetPlayerData(BPlayerCardBaseInfo pData)	{ m_PlayerData = pData; }
	public BPlayerCardBaseInfo GetPlayerData()				{ return m_PlayerData; }

	public void SetGameObject(GameObject gameObject)		{ m_BaseObject = gameObject; }
	public GameObject GetGameObject()						{ return m_BaseObject; }

	public void SetBipedLinker(BipedLinker bLinker)			{ m_BipedLinker = bLinker; }
	public BipedLinker GetBipedLinker()						{ return m_BipedLinker; }

	public void SetMotionEvent(MotionEvent me)				{ m_MotionEvent = me; }
	public MotionEvent GetMotionEvent()						{ return m_MotionEvent; }

	public bool IsLeftHitter()								{ return m_bIsLeftHitter; }

	public void SetPlayerHitMotionTypeList(uint[] pDatalist)
	{
		for (int i = 0; i < 29; i++)
		{
			m_PlayerMotionTypeList[i] = pDatalist[i];
		}

		// As in AIPlayer, a first batter motion id of 11000 or above marks a left-handed hitter.
		m_bIsLeftHitter = (m_PlayerMotionTypeList[0] >= 11000);
	}

	public void SetPlayerPitchMotionTypeList(uint[] pDatalist)
	{
		for (int i = 0; i < 17; i++)
		{
			m_PlayerMotionTypeList[130 + i] = pDatalist[i];
		}
	}

	/// <summary>
	/// Keeps the uniform and the equipment kind the model was dressed for.
	/// </summary>
	public void BuildEquip(BPlayerCardBaseInfo pData, BPlayerTeamUniform teamUniform, PLAYER_EQUIP_TYPE equipType)
	{
		m_PlayerData = pData;
		m_TeamUniform = teamUniform;
		m_EquipType = equipType;
	}

	public void PlayAnimation(PLAYER_MOTION_TYPE playerMotionType)
	{
		PLAYER_MOTION2 motion = (PLAYER_MOTION2)m_PlayerMotionTypeList[(uint)playerMotionType];
		MotionUtil.PlayAnimation(m_BaseObject, playerMotionType, motion);
	}

	public void QueueAnimation(PLAYER_MOTION_TYPE playerMotionType)
	{
		PLAYER_MOTION2 motion = (PLAYER_MOTION2)m_PlayerMotionTypeList[(uint)playerMotionType];
		MotionUtil.QueueAnimation(m_BaseObject, playerMotionType, motion);
	}

	public void SetPosition(Vector3 Pos)
	{
		m_BaseObject.transform.position = Pos;
	}

	/// <summary>
	/// Turns the model to face the point, staying upright.
	/// </summary>
	public void LookAt(Vector3 v3Pos)
	{
		v3Pos.y = m_BaseObject.transform.position.y;
		m_BaseObject.transform.LookAt(v3Pos);
	}

	public void ApplyRTPJShadow()
	{
		ApplyPJShadow();
	}

	/// <summary>
	/// Same rule as AIPlayer: the pitcher gets the projected shadow, the others the normal one.
	/// </summary>
	public void ApplyPJShadow()
	{
		if (m_BaseObject == null)
			return;

		if (GlobalData.GetLevelManager().m_ShadowOption != SHADOW_OPTION.eSHO_NONE)
		{
			if (m_eGameRole == GAME_ROLE.eGR_PITCHER)
				m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_PROJECTION);
			else
				m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NORMAL);
		}
		else
		{
			m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NONE);
		}
	}
}
