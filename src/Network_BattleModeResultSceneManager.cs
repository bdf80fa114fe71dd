/*
 * Runs the result screen shown after a networked battle. On Start it links to the scene's level
 * and network managers, tells the server which scene is showing, builds the UI, frees memory and
 * fills in scores, names and pitchers from the finished simulation. Outside exhibition play it
 * then sends an encrypted R_BATTLE_END request and keeps a loading overlay up until
 * OnReceiveServerMessage parses A_BATTLE_END. That reply sets the win marker, updates card
 * condition and stamina, adds reward points and passes the reward figures to the UI object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Network_BattleModeResultSceneManager : MonoBehaviourExtend, INetwork
{
	//UIManager
	private Network_BattleModeResultSceneUI m_SceneUI = null;

	private bool m_bInitialize = false;

	//LevelManager
	private s_LevelManager LEVEL_MANAGER = null;
	
	//NetManager
	private s_NetManager NETMANAGER;

	/// <summary>
	/// Tells the shared manager code which kind of game manager this is.
	/// </summary>
	public override int GetClassType(){
		return (int)GAMEMANAGER_TYPE.eGMT_NETWORK_BATTLEMODE_RESULT;
	}

	void Start(){
		Initialize();
	}
	
	// Use this for initialization
	private void Initialize()
	{
		//二重初期化はしない
		if(m_bInitialize == true) return;
		// The flag is set before any other step, so a second call returns at once even if a later
		// step throws.
		m_bInitialize = true;

		GameObject LevelManager = GameObject.Find("LevelManager");
		if(LevelManager){
			LEVEL_MANAGER = LevelManager.GetComponent<s_LevelManager>();
		}
		
		GameObject Net = GameObject.Find("NetManager");
		if(Net){
			NETMANAGER = Net.GetComponent<s_NetManager>();
			// Registers this object, which implements INetwork, with the network manager;
			// OnReceiveServerMessage below relies on that link.
			NETMANAGER.SetInterface(this);
		}
		
		// This must come after the lookup above, since it writes through NETMANAGER.
		_NOTIFY_GAME_SCENE();

		//イベントデータの設定.
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		
		// The UI's AttachUI and SetDefaultInfo read tables through GlobalData.GetLevelManager(),
		// so the level manager has to be stored before the UI object is initialized.
		GlobalData.SetGameManager(this);
		
		m_SceneUI=new Network_BattleModeResultSceneUI();
		m_SceneUI.Initialize();
		
		if(GlobalUIManager.Instance != null)
		{
			GlobalUIManager.Instance.SceneChangeSetting();
			GlobalUIManager.Instance.ShowShortcut(true);
		}

		//メモリ開放
		System.GC.Collect();
		
		//アセットバンドル開放
		AssetBundleManager.UnLoadInGameUsingBundle();
		
		//不必要なアセットデータ開放
		Resources.UnloadUnusedAssets();
		
		//リーグ
		GlobalData.g_bLeagueMode = false;
		
		// _REQ_BATTLE_END checks this flag, so setting it here means the request below is always
		// built.
		GlobalData.g_bNetworkBattleMode = true;

		// The average rate is truncated to short. It is saved locally and sent to the server only
		// when it differs from the value saved last.
		short teamRate = (short)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamRate.GetAvg();
		// A fractional average such as 1523.8 becomes 1523; if the stored server rate is already
		// 1523, nothing is written or sent.
		if(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_sServerTeamRate != teamRate)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_sServerTeamRate = teamRate;
			LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();
			_NOTIFY_TEAMINFO_RATING(teamRate);
		}

		if(!GlobalData.g_bNetworkExhibition)
		{
			// The overlay stays up until an A_BATTLE_END reply hides it. In exhibition play no
			// request is sent, so the rewards keep the zeros that SetDefaultInfo writes.
			GameUI.ActiveLoadingUI(true, string.Empty);
			_REQ_BATTLE_END();
		}
		// バトルモード終了時は電源ボタンでスリープとする
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// 勝負結果seq手動設定.
		uint _MyTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
		uint _OtherTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID;
		
		string _MyTeamName = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName;
		string _OtherTeamName = LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamName;		

		// The simulation keeps its teams by TEAM_TYPE: the home score, then the away score.
		ushort myScore   = (ushort)LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score;
		ushort otherScore = (ushort)LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score;
		
		// Arguments run home first, then away. UIDs and names swap with g_bMyHomeGround, so a
		// player playing away fills the away slots. Scores need no swap because they are already
		// read by side.
		m_SceneUI.SetDefaultInfo(
			GlobalData.g_bMyHomeGround ? _MyTeamUID : _OtherTeamUID,
			GlobalData.g_bMyHomeGround ? _OtherTeamUID : _MyTeamUID,
			myScore,
			otherScore,
			GlobalData.g_bMyHomeGround ? _MyTeamName : _OtherTeamName,
			GlobalData.g_bMyHomeGround ? _OtherTeamName : _MyTeamName,
			LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.GetWinPitcher(),
			LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.GetLosePitcher(),
			LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.GetSavePitcher()
		);
		
		if(BGMManager.Instance != null)
		{
			BGMManager.Instance.PlayMenuBGM();
		}
	}
	
	/// <summary>
	/// Sends N_TEAMINFO_RATING: one byte from Utility.GetTeamRate, followed by the raw rate widened
	/// to int.
	/// </summary>
	private void _NOTIFY_TEAMINFO_RATING( short value )
	{
		byte rate = (byte)Utility.GetTeamRate( value );
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_TEAMINFO_RATING );
		NETMANAGER.Write.Serialize( rate );
		NETMANAGER.Write.Serialize( (int)value );
		NETMANAGER.Write.SerializeEnd ();
	}
	
	//ゲームシーンの通知.
	private void _NOTIFY_GAME_SCENE(){

		// Writes nothing when there is no writer; otherwise the packet carries only this scene's
		// id as one byte.
		if(NETMANAGER.Write != null){
			
			
			NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
			NETMANAGER.Write.Serialize( (byte)GameScene.Network_BattleModeResultScene );
			NETMANAGER.Write.SerializeEnd ();
			
		}
		
	}

	private void _REQ_BATTLE_END()
	{
		if( GlobalData.g_bNetworkBattleMode )
		{
			// The two choices cancel out. When the player is home, myScore is HOME and home =
			// myScore. When the player is away, myScore is AWAY and home = otherScore, which is
			// the HOME score. So home is always the HOME team's score and away the AWAY team's.
			ushort myScore   = (ushort)LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)(GlobalData.g_bMyHomeGround ? TEAM_TYPE.eTM_HOME : TEAM_TYPE.eTM_AWAY)].m_Score;
			ushort otherScore = (ushort)LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)(GlobalData.g_bMyHomeGround ? TEAM_TYPE.eTM_AWAY : TEAM_TYPE.eTM_HOME)].m_Score;

			ushort home = GlobalData.g_bMyHomeGround ? myScore : otherScore;
			ushort away = GlobalData.g_bMyHomeGround ? otherScore : myScore;

			NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_BATTLE_END );
			// The packet is AES encrypted. Its body is the stored last season, the home and away
			// scores, the batter list, the pitcher list and the play count.
			NETMANAGER.Write.SetEncrpt( PACKET_ENCRYPT_TYPE.pET_AES );

			NETMANAGER.Write.Serialize( LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason );

			NETMANAGER.Write.Serialize( home );
			NETMANAGER.Write.Serialize( away );

			// 経験値と体力の更新
			List<CardGameRecordBatter> batter;
			List<CardGameRecordPitcher> pitcher;
			// Fills the two out lists that are serialized below.
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.LeagueGameResult( out batter, out pitcher );

			// Each count goes out as one byte, so a list of 256 entries would send a count of 0. A
			// batter entry is its card UID and result byte; a pitcher entry adds a stamina byte.
			NETMANAGER.Write.Serialize( (byte)batter.Count );
			foreach( CardGameRecordBatter it in batter )
			{
				NETMANAGER.Write.Serialize( it.nCardUID );
				NETMANAGER.Write.Serialize( it.btResultValue );
			}
			NETMANAGER.Write.Serialize( (byte)pitcher.Count );
			foreach( CardGameRecordPitcher it in pitcher )
			{
				NETMANAGER.Write.Serialize( it.nCardUID );
				NETMANAGER.Write.Serialize( it.btResultValue );
				NETMANAGER.Write.Serialize( it.btStamina );
			}
			// 対戦数
			NETMANAGER.Write.Serialize( (byte)LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.m_PlayCount );
			NETMANAGER.Write.SerializeEnd ();
		}
	}

	public override void RJoystickOnPress(RJoyStick stick){
	}
	
	public override void RJoyStickOnRelease(RJoyStick stick){
	}
	
	public override void RJoyStickOnChange(RJoyStick stick){
	}
	
	public override void OnUIEvent (GameObject go, POINTER_INFO pInfo)
	{
	}

	public override void OnReport (OBJECT_REPORT_TYPE reportType, GameObject go){
		
		//各UIボタンが押された時はここを通ってくる
	}
	
	public override void OnMotionComplete (GameObject go, PLAYER_MOTION2 motion){
		
		//motionが終了した時
	}
	
	public override void OnMotionComplete (GameObject go, PLAYER_MOTION_TYPE motion){
		
		//motionが終了した時
	}
	
	//バックボタンが押された時.
	public bool OnBackButton (){

		return true;
	}
	
	/// <summary>
	/// Named as the callback of the OK popup shown when A_BATTLE_END's check byte is 1. It removes
	/// the result, battle and network main scenes, then pushes a fresh network main scene.
	/// </summary>
	void GoToNetworkMain()
	{
		LEVEL_MANAGER.DeleteScene( GameScene.Network_BattleModeResultScene );
		LEVEL_MANAGER.DeleteScene( GameScene.Network_BattleModeScene );
		LEVEL_MANAGER.DeleteScene( GameScene.Network_MainScene );
		
		//mainに行く
		LEVEL_MANAGER.PushScene( GameScene.Network_MainScene,true );
	}
	
	
	//ネットワークのEvent通知.
	//サーバへの接続イベント.
	public void OnConnectServer(){

		
	}
	
	//サーバが切断されたイベント.
	public void OnDisconnectServer(){
				
	}
	
	//サーバからのメッセージを受け取った時のイベント.
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType){
		
		switch( pType )
		{
		case PROTOCAL_TYPE.A_BATTLE_END:
		{
			// Only check values 0 and 1 lead to parsing the rest; any other value skips to hiding
			// the overlay. A value of 1 also shows an OK popup whose callback leads to the network
			// main scene.
			byte check = NETMANAGER.Read.ReadByte();
			if( check == 0 || check == 1 )
			{
				if(check == 1)
				{
					GameUI.ActiveOKPopup(true, m_SceneUI.CommonStringTBL.GetString(220917), (MonoBehaviour)this, "GoToNetworkMain", 40);
				}
				// ユーザー勝敗set
				byte data = NETMANAGER.Read.ReadByte();
				// The outcome byte is from this player's side: 1 own win, 2 opponent win, 3 draw.
				// It is mapped to the home or away icon by g_bMyHomeGround; other values set no
				// icon.
				if( data == 1 )
				{
					// Home
					if( GlobalData.g_bMyHomeGround )
					{
						// 自チームの勝ち(home)
						m_SceneUI.SetHomeTeamWin();
					}
					else{
						// 自チームの勝ち(away)
						m_SceneUI.SetAwayTeamWin();
					}
				}
				else if( data == 2 )
				{
					if( GlobalData.g_bMyHomeGround )
					{
						// 敵チームの勝ち(away)
						m_SceneUI.SetAwayTeamWin();
					}
					else{
						// 敵チームの勝ち(home)
						m_SceneUI.SetHomeTeamWin();
					}
				}
				else if( data == 3 )
				{
					// 引き分け
					m_SceneUI.SetDraw();
				}

				// After the outcome byte come the play and result rewards as int32, then win
				// bonus, win count and revenge as int16, then four card lists.
				int playReward   = NETMANAGER.Read.ReadInt32();
				int resultReward = NETMANAGER.Read.ReadInt32();
				short winbonus	= NETMANAGER.Read.ReadInt16();
				short wincount	= NETMANAGER.Read.ReadInt16();
				short revenge	= NETMANAGER.Read.ReadInt16();

				byte ucnt, i;
				// 経験値と体力の更新
				// 野手
				ucnt = NETMANAGER.Read.ReadByte();
				// Each entry is an int32 card UID, a condition byte and a stamina byte. The UID is
				// looked up among equipped batters to get the slot position used by both updates.
				for( i = 0;i < ucnt;i++ )
				{
					int nUID			= NETMANAGER.Read.ReadInt32();
					byte value			= NETMANAGER.Read.ReadByte();
					byte lasting		= NETMANAGER.Read.ReadByte();

					int pos				= 0;					
					PlayerCard card		= LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (uint)nUID, out pos );
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, pos, value  );
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(   PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, pos, lasting );
				}
				// 投手
				ucnt = NETMANAGER.Read.ReadByte();
				// Same entry layout, resolved among equipped pitchers.
				for( i = 0;i < ucnt;i++ )
				{
					int nUID			= NETMANAGER.Read.ReadInt32();
					byte value			= NETMANAGER.Read.ReadByte();
					byte lasting		= NETMANAGER.Read.ReadByte();

					int pos				= 0;					
					PlayerCard card		= LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (uint)nUID, out pos );
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pos, value );
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(   PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pos, lasting );
				}
				// 代打カード
				ucnt = NETMANAGER.Read.ReadByte();
				// This list and the next use the same layout; this one resolves UIDs among
				// equipped batters, the next among equipped pitchers.
				for( i = 0;i < ucnt;i++ )
				{
					int nUID			= NETMANAGER.Read.ReadInt32();
					byte value			= NETMANAGER.Read.ReadByte();
					byte lasting		= NETMANAGER.Read.ReadByte();

					int pos				= 0;					
					PlayerCard card		= LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (uint)nUID, out pos );
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, pos, value );
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(   PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, pos, lasting );
				}
				// ワンポイントカード
				ucnt = NETMANAGER.Read.ReadByte();
				for( i = 0;i < ucnt;i++ )
				{
					int nUID			= NETMANAGER.Read.ReadInt32();
					byte value			= NETMANAGER.Read.ReadByte();
					byte lasting		= NETMANAGER.Read.ReadByte();

					int pos				= 0;					
					PlayerCard card		= LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (uint)nUID, out pos );
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pos, value );
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(   PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pos, lasting );
				}

				// The two rewards are summed before the point display refreshes; for example, play
				// 100 and result 50 add 150, the same total shown by SetRewardValue.
				LEVEL_MANAGER.UpdateGamePoint( playReward + resultReward );
				GlobalUIManager.Instance.RefreshPointAndCash();

				// 報酬セット
				m_SceneUI.SetRewardValue(
					playReward + resultReward, 
					playReward, 
					resultReward, 
					winbonus,
					wincount, 
					revenge );
			}
			// Runs for every A_BATTLE_END whatever the check byte, so the overlay raised before
			// _REQ_BATTLE_END closes whenever a reply arrives.
			GameUI.ActiveLoadingUI( false, string.Empty );
		}
			break;
		default:
			break;
		}
	}

	void OnGUI() {
		// Hands each OnGUI event to the shared Utility handler.
		Utility.OnGUI();
	}
	
	/// <summary>
	/// 次へボタン.
	/// </summary>
	private void OnNextButton()
	{
		// The next button reuses the global back-button action, passing false.
		GlobalUIManager.Instance.BackButton_Public(false);
	}
}
