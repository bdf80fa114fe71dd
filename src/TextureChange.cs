/*
 * A test-scene component that implements MonoBehaviourExtend with empty handlers. On start it
 * registers the scene's level manager in GlobalData. It holds helpers that retexture m_Player,
 * attach objects to it or detach them through its BipedLinker, and lay out nine batters in a row.
 * OnGUI draws two buttons: one quits, the other turns the cube toward m_ToRotate.
 */
using System;
using UnityEngine;

public class TextureChange : MonoBehaviourExtend
{
	public GameObject 	m_Player;
	private s_LevelManager m_LevelManager;
	private Player[] m_PlayerList;
	public GameObject	m_ToRotate;
	private GameObject m_Cube;
	
	/// <summary>
	/// Class type 0 and empty overrides: this component ignores joystick, report, motion and UI
	/// events.
	/// </summary>
	public override int GetClassType() { return 0; }
	public override void	RJoystickOnPress( RJoyStick stick)  { }
	public override void	RJoyStickOnRelease( RJoyStick stick)  { }
	public override void	RJoyStickOnChange( RJoyStick stick)  { }
	public override void	OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)  { }
	public override void	OnMotionComplete(GameObject go, PLAYER_MOTION2 motion){ }
	public override void	OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion ) { }
	public override void 	OnUIEvent( GameObject go, POINTER_INFO pInfo ) {}
	
	
	void Start () 
	{
		// Requires scene objects named LevelManager and Cube; GlobalData then serves this level
		// manager to other code.
		m_LevelManager = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		GlobalData.SetLevelManager(m_LevelManager);
		 
		m_Cube = GameObject.Find("Cube");
	}
	
	private void	ApplyData( uint TextureID ) 
	{
		BipedLinker linker = m_Player.GetComponent<BipedLinker>();
		TEXTURE_DATA outdata = null;
		// Looks up texture data by ID, logging an error when it is not found.
		if ( m_LevelManager.m_TDataManager.Find(TextureID,out outdata )==false )
		{
			Debug.LogError("Can not Find Data : " + TextureID );
		}
		linker.ChangeTexture(outdata);
	}
	
	private void  DettachObject( string objName )
	{
		BipedLinker linker = m_Player.GetComponent<BipedLinker>();
		Debug.Log(" DettachObject : " + objName );
		GameObject dettObj = linker.DettachObject(objName);
		// Only an object that was actually detached gets its local transform reset to identity
		// position, rotation and unit scale.
		if ( dettObj !=null )
		{
			dettObj.transform.localPosition = Vector3.zero;
			dettObj.transform.localRotation = Quaternion.identity;
			dettObj.transform.localScale = Vector3.one;
		}
	}
	
	private	void  AttachObject( string targetName,  string objName )
	{
		// The attached object is found by name anywhere in the scene, then linked under targetName
		// on the player's biped.
		GameObject obj = GameObject.Find(objName);
		
		BipedLinker linker = m_Player.GetComponent<BipedLinker>();
		linker.AttachGameObject(targetName,obj );
	}
	
	private void	BuildPlayerList()
	{
		m_PlayerList = new Player[9];
		UInt32 teamID = 100000;
		UInt32[] playerList = new UInt32[] { 
														10000090,
														10000180,
														10000100,
														10000110,
														10000120,
														10000130,
														10000140,
														10000150,
														10000160};
		float posX = -5.0f;
		// Loop bound 9 matches both array lengths; x runs -5, -3, ... up to 11, two units apart at
		// y = z = 0, each player starting in the batter wait motion.
		for ( int i = 0 ; i< 9; ++i )
		{
			m_PlayerList[i] = GameRule.CreatePlayer(teamID,playerList[i],GAME_ROLE.eGR_BATTER );
			m_PlayerList[i].GetGameObject().transform.position = new Vector3(posX,0,0);
			MotionUtil.PlayAnimation(m_PlayerList[i].GetGameObject(),PLAYER_MOTION_TYPE.ePMT_B_WAIT,PLAYER_MOTION2.B_wait);
			posX += 2;
		}
		
		
	}
	
	void OnGUI()
	{
		   
        // Buttons are 80 wide and start 100 from the right edge, leaving a 20-pixel margin.
        int x = Screen.width - 100;
    
        if (GUI.Button(new Rect(x, 10, 80, 30), "롯데선수"))
		{
			Application.Quit();
		}
		if ( GUI.Button(new Rect(x, 50, 80, 30), "전환"))
		{
			// Uses the Cube found in Start, which must carry a Rotator component.
			Rotator rot = m_Cube.GetComponent<Rotator>();
			rot.LookAt(m_ToRotate.transform.position,false );
		}
    }
	
}
