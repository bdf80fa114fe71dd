/*
 * Prepares match state for the scene manager: it enables runner-related UI buttons from the
 * current base occupancy, turns an AI simulation team into fixed-size arrays of player card IDs,
 * and sets up the ground dirt and stadium background components. BuildTeam and
 * BuildTeamSuccessionGame fill the same five output arrays: a packed list of every player, a
 * defence list indexed by AIPLAYER_ROLE with the pitcher in slot 1, the nine-man batting order,
 * and slot-aligned substitute batter and pitcher lists. InitializeDirtyManager and
 * InitializeBGManager fetch their components from this GameObject and initialize them before use,
 * and SetDirtyState relies on InitializeDirtyManager having stored m_DirtyManager.
 */
using UnityEngine;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
	public void SetRunnerStateButton()
	{
		AIPlayer pAIPlayer = null;
		
		// Play types other than batter and pitcher change no buttons.
		switch ( m_PlayType ) {
		case PLAY_SCENE_TYPE.ePST_BATTER :
			// In batter mode a runner on a base enables the steal button for the next base, so the
			// 1st runner enables the steal to 2nd and the 3rd runner enables the steal home; the
			// four base buttons are then all switched off.
			pAIPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer ( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
			m_HDLHitScene.m_SceneUI.SetEnableStealRun2BaseButton ( pAIPlayer != null ? true : false );		// 도루로. beginning	
			
			pAIPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer ( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
			m_HDLHitScene.m_SceneUI.SetEnableStealRun3BaseButton ( pAIPlayer != null ? true : false );	// 도루로~
			
			pAIPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer ( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
			m_HDLHitScene.m_SceneUI.SetEnableStealRunHBaseButton ( pAIPlayer != null ? true : false );		// 도루로~
			
			m_HDLHitScene.m_SceneUI.SetEnable1BaseButton ( false );										// 1루에서 한점
			m_HDLHitScene.m_SceneUI.SetEnable2BaseButton ( false );										// 2루에서 한점
			m_HDLHitScene.m_SceneUI.SetEnable3BaseButton ( false );										// 3루에서 한점 끝 ~
			m_HDLHitScene.m_SceneUI.SetEnableHBaseButton ( false );										// 홈에서 한점 끝 ~
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER :
			// In pitcher mode the 1st to 3rd base buttons follow occupancy and the home button
			// stays off; the steal buttons are not touched here, so they keep whatever state they
			// last had.
			pAIPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer ( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
			m_HDLHitScene.m_SceneUI.SetEnable1BaseButton ( pAIPlayer != null ? true : false );			// 1루에서 한점 beginning
			
			pAIPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer ( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
			m_HDLHitScene.m_SceneUI.SetEnable2BaseButton ( pAIPlayer != null ? true : false );			// 2루에서 한점
			
			pAIPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer ( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
			m_HDLHitScene.m_SceneUI.SetEnable3BaseButton ( pAIPlayer != null ? true : false );			// 3루에서 한점 끝 ~
			
			m_HDLHitScene.m_SceneUI.SetEnableHBaseButton ( false );										// 홈에서 한점 끝 ~
			break;
		}
		
	}
	
	//----------------------------------------------------------
	public void SetCameraPositionFix ( bool bFix )
	{
		m_HDLHitScene.m_CameraManager.m_bPositionFix = bFix;
	}


	//--------------------------------------------
	// AISimulationManager를 이용해 팀에 대한 라인업을 만들어낸다. 
	//--------------------------------------------
	private void BuildTeam(
							TEAM_TYPE		teamType, 
							BTeam			teamData, 
							int				pitcherRot,
							out uint[]		allPlayerList, 
							out uint[]		defencePlayerList,
							out uint[]		batterList, 
							out uint[]		subBatterList, 
							out uint[]		subPitcherList
							)
	{
		// At most 22 entries are written to allPlayerList (9 batters, 1 pitcher, up to 6
		// substitute batters, up to 6 substitute pitchers), so the unused tail stays 0.
		allPlayerList		= new uint[26];
		defencePlayerList	= new uint[9];
		batterList			= new uint[9];
		subBatterList		= new uint[6];
		subPitcherList		= new uint[6];
		
		int nAllCnt = 0;	// 서브를 포함한 올 플레이어 카운트
		
		AISimulationTeam pAITeam = null;
		
		// League mode is checked first, so it wins if the network battle flag is also set.
		if ( GlobalData.g_bLeagueMode ) {
			pAITeam	= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[ ( int ) teamType ];
		}
		else if ( GlobalData.g_bNetworkBattleMode ) {
			pAITeam	= m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[ ( int ) teamType ];
		}
		else {
			pAITeam	= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[ ( int ) teamType ];
		}
		
		// The setting call is chosen by the network flag alone, and it runs before any lineup,
		// pitcher or substitute field is read below.
		if ( GlobalData.g_bNetworkBattleMode ) {
			pAITeam.TeamPlayerSetting_Network( pitcherRot );
		}
		else {
			pAITeam.TeamPlayerSetting( pitcherRot );
		}
		
		//-----------------------------------------------------
		// 타순 세팅
		//-----------------------------------------------------
		for ( int b = 0; b < 9; b++ )
		{
			// allPlayerList is packed in this order: batting order, starting pitcher, non-empty
			// substitute batters, then non-empty substitute pitchers. For example, with 4
			// substitute batters and 2 substitute pitchers they land at indices 10–13 and 14–15,
			// and nAllCnt ends at 16.
			allPlayerList[nAllCnt++] = pAITeam.m_BatterLineup[b].GetPlayerCardInfo().GetCardID();
		}
		
		//-----------------------------------------------------
		// 투수
		//-----------------------------------------------------
		allPlayerList[nAllCnt++] = pAITeam.m_Pitcher.GetPlayerCardInfo().GetCardID();
		
		//-----------------------------------------------------
		// 대타 세팅
		//-----------------------------------------------------
		for ( int b = 0 ; b < 6 ; ++b )
		{
			// A card ID of 0 counts as an empty bench slot and is skipped, so later entries shift
			// down with no gaps.
			if ( pAITeam.m_BatterSub[b].GetPlayerCardInfo().GetCardID() > 0 )
			{
				allPlayerList[nAllCnt++] = pAITeam.m_BatterSub[b].GetPlayerCardInfo().GetCardID();
			}
		}
		for ( int b = 0 ; b < 6 ; ++b )
		{
			if ( pAITeam.m_PitcherSub[b].GetPlayerCardInfo().GetCardID() > 0 )
			{
				allPlayerList[nAllCnt++] = pAITeam.m_PitcherSub[b].GetPlayerCardInfo().GetCardID();
			}
		}
		
		//-----------------------------------------------------
		// 수비 라인업 구성
		//-----------------------------------------------------
		defencePlayerList[1] = pAITeam.m_Pitcher.GetPlayerCardInfo().GetCardID();
		// The pitcher is written to slot 1 before this loop, so a batter whose converted role is
		// index 1 would replace it.
		for ( int b = 0 ; b < 9 ; ++b )
		{
			batterList[b] = pAITeam.m_BatterLineup[b].GetPlayerCardInfo().GetCardID();
			
			AIPLAYER_ROLE eAIRole = Utility.ConvertAIPlayerRole ( ( BPLAYER_DEF_POSITION ) pAITeam.m_BatterLineup[b].GetPlayerCardInfo().GetCurrGameDefensePosition() );
			
			// Positions that convert to eAPR_NONE are not placed, and their defence slot keeps the
			// value 0.
			if ( eAIRole != AIPLAYER_ROLE.eAPR_NONE ) {
				defencePlayerList[( int ) eAIRole] = pAITeam.m_BatterLineup[b].GetPlayerCardInfo().GetCardID();
			}
		}
		
		//-----------------------------------------------------
		// 대타 세팅
		//-----------------------------------------------------
		for ( int b = 0 ; b < 6 ; ++b )
		{
			// Unlike allPlayerList, these lists keep the original bench index, so an empty slot
			// leaves a 0 in place rather than shifting later entries.
			if ( pAITeam.m_BatterSub[b].GetPlayerCardInfo().GetCardID() > 0 )
			{
				subBatterList[b] = pAITeam.m_BatterSub[b].GetPlayerCardInfo().GetCardID();
			}
		}
		
		for ( int b = 0 ; b < 6 ; ++b )
		{
			if ( pAITeam.m_PitcherSub[b].GetPlayerCardInfo().GetCardID() > 0 )
			{
				subPitcherList[b] = pAITeam.m_PitcherSub[b].GetPlayerCardInfo().GetCardID();
			}
		}
	}
	
	/// <summary>
	/// Produces the same five arrays as BuildTeam, but reads the simulation team without calling a
	/// team setting method first and decides whether a substitute exists from teamData rather than
	/// from the card ID.
	/// </summary>
	private void BuildTeamSuccessionGame(
										TEAM_TYPE		teamType, 
										BTeam			teamData, 
										int				pitcherRot,
										out uint[]		allPlayerList, 
										out uint[]		defencePlayerList,
										out uint[]		batterList, 
										out uint[]		subBatterList, 
										out uint[]		subPitcherList
										)
	{
		allPlayerList		= new uint[26];
		defencePlayerList	= new uint[9];
		batterList			= new uint[9];
		subBatterList		= new uint[6];
		subPitcherList		= new uint[6];
		
		int nAllCnt = 0;	// 서브를 포함한 올 플레이어 카운트
		
		AISimulationManager pAISimulationManager = null;
		
		// Network battle mode has no branch here, so it reads from the default simulation manager.
		if ( GlobalData.g_bLeagueMode ) {
			pAISimulationManager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
		}
		else {
			pAISimulationManager = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
		}
		
		//-----------------------------------------------------
		// 수비 라인업 구성
		//-----------------------------------------------------
		for ( int b = 0 ; b < 9 ; ++b )
		{
			batterList[b] = pAISimulationManager.m_Team[ ( int ) teamType ].m_BatterLineup[b].GetPlayerCardInfo().GetCardID();
			
			AIPLAYER_ROLE eAIRole = Utility.ConvertAIPlayerRole ( ( BPLAYER_DEF_POSITION )  pAISimulationManager.m_Team[ ( int ) teamType ].m_BatterLineup[b].GetPlayerCardInfo().GetCurrGameDefensePosition() );
			if ( eAIRole != AIPLAYER_ROLE.eAPR_NONE ) {
				// The defence slot reuses the ID just stored in batterList, so both arrays agree
				// for each batter.
				defencePlayerList[( int ) eAIRole] = batterList[b];
			}
		}
		// The pitcher is written after the batter loop, so slot 1 always ends up holding the
		// pitcher, even if a batter's role converts to 1.
		defencePlayerList[1] = pAISimulationManager.m_Team[ ( int ) teamType ].m_Pitcher.GetPlayerCardInfo().GetCardID();
		
		//-----------------------------------------------------
		// 타순 세팅
		//-----------------------------------------------------
		for ( int b = 0; b < 9; b++ )
		{
			allPlayerList[nAllCnt++] = pAISimulationManager.m_Team[ ( int ) teamType ].m_BatterLineup[b].GetPlayerCardInfo().GetCardID();
		}
		
		//-----------------------------------------------------
		// 투수
		//-----------------------------------------------------
		allPlayerList[nAllCnt++] = pAISimulationManager.m_Team[ ( int ) teamType ].m_Pitcher.GetPlayerCardInfo().GetCardID();
		
		//-----------------------------------------------------
		// 대타 세팅
		//-----------------------------------------------------
		for ( int b = 0 ; b < 6 ; ++b )
		{
			// Whether a slot exists is decided by teamData.m_SubBatter, but the ID stored is the
			// simulation team's card ID for that same index.
			if ( teamData.m_SubBatter[b] > 0 )
			{
				allPlayerList[nAllCnt++] = pAISimulationManager.m_Team[ ( int ) teamType ].m_BatterSub[b].GetPlayerCardInfo().GetCardID();
				subBatterList[b] = pAISimulationManager.m_Team[ ( int ) teamType ].m_BatterSub[b].GetPlayerCardInfo().GetCardID();
			}
		}
		for ( int b = 0 ; b < 6 ; ++b )
		{
			// Sub pitchers follow the same rule, using teamData.m_SubPitcher as the test and the
			// simulation team's card ID as the value stored.
			if ( teamData.m_SubPitcher[b] > 0 )
			{
				allPlayerList[nAllCnt++] = pAISimulationManager.m_Team[ ( int ) teamType ].m_PitcherSub[b].GetPlayerCardInfo().GetCardID();
				subPitcherList[b] = pAISimulationManager.m_Team[ ( int ) teamType ].m_PitcherSub[b].GetPlayerCardInfo().GetCardID();
			}
		}
	}
	
	//-----------------------------------------------
	// Ground에서 필요한 더티 매니저를 초기화 해준다.
	//-----------------------------------------------
	private void InitializeDirtyManager ( BCommonGround ground )
	{
		//-----------------------------------
		// 더티 매니저
		//-----------------------------------
		m_DirtyManager = gameObject.GetComponent<DirtyManager>();
		// Initialize must run before any state change, and the ground always starts in the normal
		// state.
		m_DirtyManager.Initialize ( ground );
		m_DirtyManager.SetDirtyState ( GROUND_DIRTY_STATE.eGDS_NORMAL );
		
		// The daylight check runs only after the dirt state has been reset.
		CheckAndChangeDayLight ( );
	}
	
	//-------------------------------------------------
	// Background Manager를 초기화 해준다.
	//-------------------------------------------------
	private void InitializeBGManager ( BTeam homeTeam, uint homeUniform, BTeam awayTeam, uint awayUniform )
	{
		// The component must be attached to this GameObject and initialized before any Apply call.
		m_StadiumBGManager = gameObject.GetComponent<StadiumBGManager>();
		m_StadiumBGManager.Initialize ( );
		
		// 팀 이름에 맞는 더그 아웃을 꾸며준다.
		m_StadiumBGManager.ApplyDugOut ( TEAM_TYPE.eTM_HOME, homeUniform );
		// Dugouts are chosen from the uniform values, while the galleries and flags below use the
		// team data.
		m_StadiumBGManager.ApplyDugOut ( TEAM_TYPE.eTM_AWAY, awayUniform );
		
		// 관중석 꾸미기.
		m_StadiumBGManager.ApplyGallery ( TEAM_TYPE.eTM_HOME, homeTeam );
		m_StadiumBGManager.ApplyGallery ( TEAM_TYPE.eTM_AWAY, awayTeam );
		
		// 포수 머리 위 깃발.
		m_StadiumBGManager.ApplyFlag ( TEAM_TYPE.eTM_HOME, homeTeam );
		m_StadiumBGManager.ApplyFlag ( TEAM_TYPE.eTM_AWAY, awayTeam );
		
		// The texture bundles are unloaded only after every Apply call for both teams has run.
		AssetBundleManager.UnloadBundle ( "AssetBundle_Texture_GALLERY" );
		AssetBundleManager.UnloadBundle ( "AssetBundle_Texture_DUGOUT" );
		AssetBundleManager.UnloadBundle ( "AssetBundle_Texture_FLAG" );
	}
	
	//----------------------------------------------------------
	public void SetDirtyState ( GROUND_DIRTY_STATE dirtyState )
	{
		// Relies on m_DirtyManager having been set, as InitializeDirtyManager does; otherwise the
		// call fails with a NullReferenceException.
		m_DirtyManager.SetDirtyState ( dirtyState ); 
	}
}
