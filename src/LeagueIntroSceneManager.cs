/*
 * Sets up the league intro scene on Start: it finds the LevelManager object and registers it, and
 * itself, in GlobalData. It then builds a LeagueIntroSceneUI and fills its two description texts
 * from the common string table. If a GlobalUIManager exists, it applies that manager's scene
 * change setting. Completing pushes LeagueSettingScene through the level manager, while the
 * joystick, UI event, report and motion callbacks do nothing.
 */
using UnityEngine;

/// <summary>
/// 리그전 소개 씬 매니저.
/// </summary>
public class LeagueIntroSceneManager : MonoBehaviourExtend 
{
	private LeagueIntroSceneUI	m_SceneUI;

	private bool		m_bInitialize	= false;

	private s_LevelManager			LEVEL_MANAGER;

	public override int GetClassType() { return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_INTRO; }

	void Start () 
	{
		Initialize();
	}

	private void Initialize()
	{
		// Guards against a second call, so the setup runs only the first time.
		if (m_bInitialize == false)
		{
			m_bInitialize = true;
			
			GameObject levelManager = GameObject.Find("LevelManager");
			// If no LevelManager object is found, LEVEL_MANAGER stays null and that null is what
			// gets registered.
			if (levelManager != null)
			{	
				LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();
			}

			//gui 매니져 등록.
			GlobalData.SetLevelManager( LEVEL_MANAGER );
			GlobalData.SetGameManager( this );
			
			// GUI
			m_SceneUI = new LeagueIntroSceneUI();
			// Must follow SetLevelManager, since the UI's AttachUI reads the string table through
			// GlobalData.GetLevelManager().
			m_SceneUI.Initialize();

			BCommonStringTBL commonStringTBL =
				GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

			m_SceneUI.SetLeagueDescription1(commonStringTBL.GetString((uint)STRING_ID.eSI_LEAGUE_INTRO_PAGE_01));
			m_SceneUI.SetLeagueDescription2(commonStringTBL.GetString((uint)STRING_ID.eSI_LEAGUE_INTRO_PAGE_02));

			if (GlobalUIManager.Instance != null) {
				GlobalUIManager.Instance.SceneChangeSetting();
			}
		}
	}

	public override void RJoystickOnPress(RJoyStick stick) {}
	public override void RJoyStickOnRelease(RJoyStick stick) {}
	public override void RJoyStickOnChange(RJoyStick stick) {}
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {}	
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go ) {}	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {}

	/*************************************************************************
	 * UI 이벤트 핸들러 
	 *************************************************************************/
	/// <summary>
	/// 리그전 소개 씬의 뒤로 가기 버튼을 처리한다.
	/// </summary>
	/// <returns> 
	/// eKEY_EVENT_CONSUMED : 더이상 처리하지 않는다.<br/>
	/// eKEY_EVENT_PASS : 기본 로직을 처리한다.<br/>
	/// </returns>
	public bool OnBackButton()
	{
		// Returns true on every call, whatever the scene state.
		return true;
	}

	/// <summary>
	/// 완료 버튼 누르면 리그전 AI 설정 씬으로 넘어감.
	/// </summary>
	private void OnCompleteButton()
	{
		LEVEL_MANAGER.PushScene(GameScene.LeagueSettingScene, false);
	}
	/*************************************************************************
	 * 로컬 함수 
	 *************************************************************************/


	private void OnGUI()
	{
		Utility.OnGUI();
	}
}
