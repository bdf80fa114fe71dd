/*
 * Sets up a batter built from table data beside a scene object named PlayerShadow and drives both
 * with the same motions so they can be compared. Start registers the scene's level manager with
 * GlobalData first, because CreatePlayer reads the uniform and parts tables through it. It then
 * builds the player and plays the cancel motion on both objects. CreatePlayer returns null when
 * either table lookup misses. The OnGUI buttons replay motions on both objects, and the last
 * button switches only the built player to the shadow material.
 */
using UnityEngine;

public class ShadowTest : MonoBehaviour {
	
	private GameObject m_ShadowPlayer;
	private Player m_Payer;
	
	// Use this for initialization
	void Start ()
	{
		GlobalData.SetLevelManager( GameObject.Find("LevelManager").GetComponent<s_LevelManager>() );
		
		m_ShadowPlayer = GameObject.Find("PlayerShadow");
		
		m_Payer = CreatePlayer(100000, 10000100, GAME_ROLE.eGR_BATTER);
		
		PlayerAnimation( PLAYER_MOTION_TYPE.ePMT_B_CANCEL, PLAYER_MOTION2.B_cancel );
	}
	
	/// <summary>
	/// Batters get the attacker equipment, catchers the catcher set, and every other role the
	/// defender set. A body type above zero loads and activates that body's bone scaling on the
	/// linker initialized earlier.
	/// </summary>
	public Player CreatePlayer(uint uniformID,uint UID, GAME_ROLE role)
	{
		Player player = new Player();
		BPlayerCardBaseInfo blayer = new BPlayerCardBaseInfo();
		blayer.initialize(UID);
		player.SetPlayerData(blayer);
		GameObject resource = Instantiate(Resources.Load("Player/PlayerCommon_SH_1")) as GameObject;	
		resource.name = role.ToString();
		player.SetGameObject(resource);
               
       	BipedLinker component = resource.GetComponent<BipedLinker>();
		component.Initialize();
		
        //取隊別數值
		BplayerTeamUniformTBL playerTeamtbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
        BPlayerTeamUniform playerTeamUn = null;
		if (!playerTeamtbl.FindFromTBL(uniformID, out playerTeamUn))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID);
            return null;
        }
        //取隊伍數值
        if (role == GAME_ROLE.eGR_BATTER)
        {
            player.BuildEquip(blayer, playerTeamUn, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
        }
        else if (role == GAME_ROLE.eGR_CATCHER)
        {
            player.BuildEquip(blayer, playerTeamUn, PLAYER_EQUIP_TYPE.ePET_CATCHER);
        }
        else
        {
            player.BuildEquip(blayer, playerTeamUn, PLAYER_EQUIP_TYPE.ePET_DEFENDER);
        }
		//取身型ID
		BPlayerPartsTBL playerpartstbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL)as BPlayerPartsTBL;
		BPlayerParts playerpartsun = null;
		if (!playerpartstbl.FindFromTBL((uint)blayer.GetPartsID(), out playerpartsun))
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + blayer.GetPartsID());
            return null ;
        }
		//取身型關機數值
		if(playerpartsun.m_BodyType > 0 )
		{			
        	component.LoadScaleData(playerpartsun.m_BodyType);
        	component.ActiveScaleData();
		}
		
		return player; 
	}
	
	
	/// <summary>
	/// Needs m_Payer to be set. Both calls take the same pair, so the two models start the same
	/// motion in the same frame.
	/// </summary>
	private void PlayerAnimation(PLAYER_MOTION_TYPE mType, PLAYER_MOTION2 motion)
	{
		MotionUtil.PlayAnimation( m_Payer.GetGameObject(), mType, motion );
		MotionUtil.PlayAnimation( m_ShadowPlayer, mType, motion );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		
		// Buttons are 100 wide and spaced 110 apart starting at x 10.
		if (GUI.Button(new Rect(10,10,100,30), "Motion1"))
		{
			PlayerAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, PLAYER_MOTION2.B_hutswing_1 );
		}
		if (GUI.Button(new Rect(120,10,100,30), "Motion2"))
		{
			PlayerAnimation( PLAYER_MOTION_TYPE.ePMT_B_FREE_SWING, PLAYER_MOTION2.B_free_swing );
		}
		if (GUI.Button(new Rect(230,10,100,30), "Motion3"))
		{
			PlayerAnimation( PLAYER_MOTION_TYPE.ePMT_B_CANCEL, PLAYER_MOTION2.B_cancel );
		}
		if (GUI.Button(new Rect(340,10,100,30), "Motion4"))
		{			
			BipedLinker component = m_Payer.GetGameObject().GetComponent<BipedLinker>();
			component.ApplyShadowMaterial();
		}
	}
}
