/*
 * Acts as the MonoBehaviour hub that builds and holds the game's manager and data-reader objects,
 * drives scene changes, and forwards native-plugin callbacks. Awake seeds Random and calls
 * Initialize, which builds the core managers in a fixed order and then, outside patch-editor test
 * mode, calls LoadData in the editor or the full version to build the table readers. Both
 * Initialize and LoadData stop at the first Initialize that returns false. PushScene and PopScene
 * ask SceneManager for a target scene and either load it directly or start the OnLoadScene
 * coroutine, and m_AsyncLoad blocks new requests until that load finishes. Update ticks the
 * scene-state and mission managers every frame, while plugin callbacks such as onGameResume go to
 * the delegate and net manager handed in through the two setters.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
*  1. 게임시 필요한 전체적인 매니저 클레스를 관리하고 관리하는 클레스
*/

public class s_LevelManager : MonoBehaviour
{
  #region private member var - 멤버 변수 
  /// <summary>
  /// Interval in seconds for the countdown in Update; Awake and Update both reset
  /// m_fRemainGCCollectTime to this value.
  /// </summary>
  private const float     m_fGCCollectTime = 3.3f;

  [HideInInspector]private LogoSceneManager m_LogoSceneMAnager   = null;

  [HideInInspector] public SceneManager     m_GameSceneManager      = null;  // 각 씬을 관리하는 매니저 클레스
  /// <summary>
  /// Null until LoadData or BuildSplineData creates it, so SPLINE_DATA can return null before then.
  /// </summary>
  [HideInInspector] public SplineData       m_SplineData            = null;
  /// <summary>
  /// This reader and the others down to m_TBLManager, plus m_AISimulationData, are assigned only in
  /// LoadData, so they stay null when Initialize skips LoadData or when an earlier reader in
  /// LoadData fails.
  /// </summary>
  [HideInInspector] public BallDataReader   m_BallDataManager       = null;
  [HideInInspector] public AIBallDataReader m_AIBallDataManager     = null;
  [HideInInspector] public GameConfigReader m_GameConfig            = null;
  [HideInInspector] public GameRuleReader   m_GameRuleData          = null;
  [HideInInspector] public AIConstantsDataReader m_AIConstantsData  = null;
  [HideInInspector] public PlayerManager    m_PlayerManager         = null;
  [HideInInspector] public GameUIManager    m_GameUIManager         = null;
  [HideInInspector] public FormationDataManager m_FormationDataManager = null;
  [HideInInspector] public SceneStateManager    m_SceneStateManager    = null;
  [HideInInspector] public TextureData          m_TDataManager         = null;
  [HideInInspector] public TBLManager           m_TBLManager           = null;
  [HideInInspector] public GameDataStorage      m_GameDataStorage      = null;
  [HideInInspector] public GameRankData         m_GameRankManager      = null;

  /// <summary>
  /// Both card managers are created in Initialize without any Initialize call on them.
  /// </summary>
  [HideInInspector] public MyTeamPlayerCardManager m_MyTeamPlayerCardManager = null;
  [HideInInspector] public MyTeamPlayerCardManager m_NetworkOtherTeamPlayerCardManager = null;
  [HideInInspector] public MissionManager          m_MissionManager      = null;
  [HideInInspector] public MyItemManager           m_MyItemManager       = null;
  [HideInInspector] public AISimulationDataReader  m_AISimulationData    = null;

  public bool             m_AutoTrackingMode      = false; //  스프라이트 스튜디오 비주얼 추적 모드
  /// <summary>
  /// Receives the gift, live and resume callbacks; null until SetRalraTiaMessageDelegate is called,
  /// and every forward checks for null.
  /// </summary>
  private IRalraTiaMessageDelegater m_RalraTiaDelegater  = null;
  private s_NetManager            m_NetManager         = null;
  public SHADOW_OPTION            m_ShadowOption          =  SHADOW_OPTION.eSHO_PROJECTION;
  #endregion

#region private member var - 씬 매니저에 필요한 멤버 변수
  public bool             m_bShortcutAnimaition   = false;  // 애니메이션 속도를 0.5배로
  /// <summary>
  /// Returned by GetLoadSceneName until SetLoadSceneName replaces it.
  /// </summary>
  private string                            m_LoadSceneName         = "HitDefenceLocalScene"; 
  /// <summary>
  /// Time.time of the last back press that was acted on, used for the 0.5 s debounce in Update.
  /// </summary>
  private float                             m_fBackTime             = 0.0f;   // 백버튼 TimeStamp
  /// <summary>
  /// When true, the next Update clears it and, only while the play manager is active, loads
  /// LogoScene.
  /// </summary>
  private bool                              m_bCreateSurfaceToLogoScene = false;
  /// <summary>
  /// Overwritten with m_fGCCollectTime in Awake.
  /// </summary>
  private float                             m_fRemainGCCollectTime = 0.9f;
  /// <summary>
  /// The scene load in progress; while it is non-null and not done, PushScene and PopScene return
  /// without changing anything.
  /// </summary>
  AsyncOperation                    m_AsyncLoad = null;
  /// <summary>
  /// Scene picked by the last PushScene or PopScene; OnLoadScene reads it to choose the Unity
  /// scene.
  /// </summary>
  GameScene m_LoadScene = GameScene.None;
  // Network
  private bool                              m_bNetResume = true;

  /// <summary>
  /// -1 in either field means no shop jump is pending; only SetShopJump changes them.
  /// </summary>
  private int                               m_ShopJumpPage = -1;
  private int                               m_ShopJumpElemID = -1;

  /// <summary>
  /// Starts at the lineup page until SetTeamManagementJump sets another.
  /// </summary>
  private TEAMMANAGEMENT_SCENE_TYPE         m_TeamManagementJumpPage = TEAMMANAGEMENT_SCENE_TYPE.eLINEUP_SCENE;

  #endregion
  
  #region public member methods - 공개 함수
  
  /// <summary>
  /// Backed by m_bFirstEnter, declared further down and starting as true.
  /// </summary>
  public bool FirstEnter
  {
    get{ return m_bFirstEnter; }
    set{ m_bFirstEnter = value; }
  }

  public SplineData SPLINE_DATA
  {
    get { return m_SplineData; }
  }

  #endregion
  
  #region MonoBehaviour members

  /// <summary>
  /// Resets the countdown, sets up the on-screen log with 15 entries, seeds Random, then builds the
  /// managers; a failed Initialize only logs, leaving every manager after the failing one null.
  /// </summary>
  private void Awake()
  {
    m_fRemainGCCollectTime = m_fGCCollectTime;
    ScreenLogSystem.InitLogSystem(15);
    ScreenLogSystem.SetActive(true);      
    ScreenLogSystem.SetLogSystemType(LOG_SYSTEM_TYPE.eLST_STRING);
    
    // Seeding with the tick count gives each launch a different random sequence.
    UnityEngine.Random.seed = Environment.TickCount;
    
    if (!Initialize())
    {
      Debug.LogError(" s_LevelManager Initialize Fail!!");
    }
  }

  void Start () 
  {
  }

  /// <summary>
  /// Appends one line in the form "yyyy-MM-dd HH:mm:ss, text" to GameLog.txt under
  /// persistentDataPath, creating the file if it is missing; the file is opened and closed on every
  /// call.
  /// </summary>
  public void LogFile(string logString)
  {
    var path = Application.persistentDataPath + "/GameLog.txt";

    var info = new FileInfo(path);
    StreamWriter sw = null;
    if (info.Exists) 
      sw = info.AppendText();
    else
      sw = info.CreateText();

    string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    string str = date + ", " + logString;
    sw.WriteLine(str);
    sw.Close();
  }

  /// <summary>
  /// Same format and open-write-close pattern as LogFile, but writes to ReportLog.txt.
  /// </summary>
  public void ReportLogFile(string logString)
  {
    var path = Application.persistentDataPath + "/ReportLog.txt";

    var info = new FileInfo(path);
    StreamWriter sw = null;
    if (info.Exists) 
      sw = info.AppendText();
    else
      sw = info.CreateText();

    string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    string str = date + ", " + logString;
    sw.WriteLine(str);
    sw.Close();
  }

  #endregion

  #region private member methods

  /// <summary>
  /// Builds the core managers in order and returns false at the first one whose Initialize fails.
  /// The managers after the failing one stay null. The MyItemManager result is not checked.
  /// </summary>
  private bool Initialize()
  {
    m_GameSceneManager = new SceneManager();
    if (!m_GameSceneManager.Initialize())
    {
      return false;
    }

    m_GameUIManager = new GameUIManager();
    if (!m_GameUIManager.Initilaize())
    {
      return false;
    }
    
    Debug.Log("GameUIManager Initialize Success!!");
    
    m_PlayerManager = new PlayerManager();
    if (!m_PlayerManager.Initialize())
    {
      return false;
    }

    Debug.Log("Player Manager Initialize Success!!");

    m_SceneStateManager = new SceneStateManager();
    if ( ! m_SceneStateManager.Initialize() )
    {
      return false;
    }

    Debug.Log("Scene State Manager Initialize Success!!");

    m_GameDataStorage = new GameDataStorage();
    if (!m_GameDataStorage.Initialize())
    {
      return false;
    }

    Debug.Log("Game Data Storage Manager Initialize Success!!");

    m_GameRankManager = new GameRankData();
    if (!m_GameRankManager.Initialize())
    {
      return false;
    }
    
    Debug.Log("GameRankData Initialize Success!!");
    
    m_MyTeamPlayerCardManager = new MyTeamPlayerCardManager();
    m_NetworkOtherTeamPlayerCardManager = new MyTeamPlayerCardManager();
    
    m_MissionManager = new MissionManager();
    if (!m_MissionManager.Initialize())
    {
      return false;
    }
    
    m_MyItemManager = new MyItemManager();
    m_MyItemManager.Initialize();

    // LoadData runs only outside patch-editor test mode and only in the editor or the full
    // version; its return value is ignored, so Initialize still returns true when a table reader
    // fails.
    if (!GlobalData.GetAssetPatchManager().isPatchEditorTest()) {
      if (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion()) {
        LoadData();
      }
    }
    
    Debug.Log("s_LevelManager Initialize Success!!");
    return true;
  }

  /// <summary>
  /// Builds each table reader in turn and returns false at the first failing Initialize; readers
  /// built before the failure stay assigned, and a second call replaces every reader with a new
  /// instance.
  /// </summary>
  public bool LoadData()
  {
    m_SplineData = new SplineData();
    if (!m_SplineData.Initialize())
    {
      return false;
    }

    Debug.Log("SPL Data Initialize Success!!");

    m_BallDataManager = new BallDataReader();
    if (!m_BallDataManager.Initialize())
    {
      return false;
    }

    Debug.Log("Ball Data Manager Initialize Success!!");
    
    // AI BALL DATA
    m_AIBallDataManager = new AIBallDataReader();
    if (!m_AIBallDataManager.Initialize())
    {
      return false;
    }

    Debug.Log("AI Ball Data Manager Initialize Success!!");
    
    m_GameConfig = new GameConfigReader();
    if (!m_GameConfig.Initialize())
    {
      return false;
    }
    
    Debug.Log("Game Config Initialize Success!!");
    
    m_GameRuleData = new GameRuleReader();
    if (!m_GameRuleData.Initialize())
    {
      return false;
    }

    Debug.Log("Game Rule Data Initialize Success!!");
    
    m_AIConstantsData = new AIConstantsDataReader();
    if (!m_AIConstantsData.Initialize())
    {
      return false;
    }
    
    Debug.Log("AI Constants Initialize Success!!");
    
    m_FormationDataManager = new FormationDataManager();
    if (!m_FormationDataManager.Initialize())
    {
      return false;
    }
    
    Debug.Log("Formation Data Manager Initialize Success!!");

    m_TDataManager = new TextureData();
    if (!m_TDataManager.Initialize())
    {
      return false;
    }

    Debug.Log("TBL Data Manager Initialize Success!!");
    
    m_TBLManager = new TBLManager();
    if (!m_TBLManager.Initilaize())
    {
      return false;
    }

    Debug.Log("TBL Initialize Success!!");

    m_AISimulationData = new AISimulationDataReader();
    if (!m_AISimulationData.Initialize())
    {
      return false;
    }

    // Creates a new MyItemManager, replacing the instance Initialize made; its Initialize result
    // is not checked.
    m_MyItemManager = new MyItemManager();
    m_MyItemManager.Initialize();
    
    Debug.Log("GameRankData Initialize Success!!");
    Debug.Log("AISimulationData Initialize Success!!");

    return true;
  }
  
  /// <summary>
  /// Adds a signed delta to the stored points. Zero returns false. A total below zero is rejected
  /// with no change: 100 + (-150) = -50 returns false and keeps 100, while 100 + (-30) stores 70.
  /// Only the in-memory value changes, with no write call here.
  /// </summary>
  public bool UpdateGamePoint(int nPoint)
  {
    if (nPoint == 0)
    {
      return false;
    }

    int nCurrPoint = 0;

    nCurrPoint = m_GameDataStorage.m_PersonalInfo.m_nPoint + nPoint;
    
    if (nCurrPoint < 0)
    {
      return false;
    }
    
    m_GameDataStorage.m_PersonalInfo.m_nPoint = nCurrPoint;

    return true;
  }

  /// <summary>
  /// Same rules as UpdateGamePoint, applied to cash: zero or a negative total returns false and
  /// leaves the stored cash as it was.
  /// </summary>
  public bool UpdateGameCash(int nCash)
  {
    if (nCash == 0)
    {
      return false;
    }

    int nCurrCash = 0;

    nCurrCash = m_GameDataStorage.m_PersonalInfo.m_nCash + nCash;
    
    if (nCurrCash < 0)
    {
      return false;
    }
    
    m_GameDataStorage.m_PersonalInfo.m_nCash = nCurrCash;
 
    return true;
  }
  
  /// <summary>
  /// Any nonzero score overwrites the stored best without comparing it to the old value, then saves
  /// the config. The uint cast turns a negative score such as -1 into 4294967295.
  /// </summary>
  public bool UpdateHomerunModeBestScore(int nScore)
  {
    if (nScore == 0)
    {
      return false;
    }
    m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore = (uint)nScore;
    m_GameDataStorage.WriteGameConfigData();
    return true;
  }
  
  /// <summary>
  /// Does nothing once m_SplineData exists; on failure it only logs and keeps the failed instance,
  /// so later calls do not retry.
  /// </summary>
  public void BuildSplineData()
  {	
    if (m_SplineData != null)
    {
      return;
    }
    
    m_SplineData = new SplineData();
    if (!m_SplineData.Initialize())
    {
      Debug.LogError("SplineData Initialize Failed!!");	
    }	
  }
  
  #endregion
  
  #region public scene management members

  public GameScene GetCurrentScene()
  {
    return m_GameSceneManager.CurrentScene;
  }

  public void SetCurrentScene(GameScene gameScene)
  {
    m_GameSceneManager.CurrentScene = gameScene;
  }

  /// <summary>
  /// Ignored while a load is in progress. With Force, the scene returned by SceneManager is loaded
  /// at once through SceneManager.LoadScene. Otherwise None means no change, and any other scene
  /// shows the loading UI and starts OnLoadScene.
  /// </summary>
  public void PushScene(GameScene gameScene, bool Force = false)
  {
    if ( m_AsyncLoad != null && ! m_AsyncLoad.isDone)
    {
      return;
    }
    m_LoadScene = m_GameSceneManager.PushScene(gameScene, Force);
    
    if (Force)
    {
      m_GameSceneManager.LoadScene(m_LoadScene);
    }
    else
    {
      if (m_LoadScene != GameScene.None)
      {
        GameUI.ActiveLoadingUI(true);
        // Started by name, so StopCoroutine("OnLoadScene") can stop it.
        StartCoroutine("OnLoadScene");
      }
    }
  }

  /// <summary>
  /// Same flow as PushScene; bAndroid is passed to SceneManager.PopScene and bForce picks the
  /// direct load.
  /// </summary>
  public void PopScene(bool bForce = false, bool bAndroid = false)
  {
    if ( m_AsyncLoad != null && ! m_AsyncLoad.isDone)
    {
      return;
    }
    
    m_LoadScene = m_GameSceneManager.PopScene(bAndroid);
    
    if (bForce)
    {
      m_GameSceneManager.LoadScene(m_LoadScene);
    }
    else
    {
      if (m_LoadScene != GameScene.None)
      {
        GameUI.ActiveLoadingUI(true);
        StartCoroutine("OnLoadScene");
      }
    }
  }

  public void DeleteScene(GameScene gameScene)
  {
    m_GameSceneManager.DeleteScene(gameScene);
  }

  public void SetRalraTiaMessageDelegate(IRalraTiaMessageDelegater Interface)
  {
    m_RalraTiaDelegater = Interface;
  }
  public void SetNetManager(s_NetManager net)
  {
    m_NetManager = net;
  }
  #endregion

  #region public scene state management methods

  /// <summary>
  /// Logs an error instead of throwing when the state manager was never built.
  /// </summary>
  public void PushSceneState(SceneState3 sceneState)
  {
    if ( m_SceneStateManager != null )
    {
      m_SceneStateManager.PushState(sceneState);
    }
    else
    {
      Debug.LogError(" PushSceneState.., But m_SceneStateManager == null ");
    }
  }

#endregion
  
  public void SetLoadSceneName(string strSceneName)
  {
    m_LoadSceneName = strSceneName;
  }

  public string GetLoadSceneName()
  {
    return m_LoadSceneName;
  }

  #region Unity API Update

  /// <summary>
  /// Each frame: handles the pending LogoScene switch, ticks the scene-state and mission managers,
  /// checks the Android back key, and runs the countdown.
  /// </summary>
  void Update()
  {
    // 게임내에서 나갈때 이런식으로 처리..
    if (m_bCreateSurfaceToLogoScene)
    {
      m_bCreateSurfaceToLogoScene = false;

      // 현재 게임씬에서만 로고씬으로 이동
      MonoBehaviourExtend pGameManager = GlobalData.GetGameManager();
      if (pGameManager != null &&
        pGameManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
      {
        Debug.LogError("OnCreateSurface - Goto LogoScene");
        AssetBundleManager.UnLoadInGameUsingBundle();
        Application.LoadLevel("LogoScene");
      }
    }
  
    if ( m_SceneStateManager != null )
    {
      m_SceneStateManager.Update();
    }

    if (m_MissionManager != null)
    {
      m_MissionManager.Update();
    }

    // GetKey stays true while the key is held, so the time check limits it to one back action per
    // 0.5 s; holding it for 1.2 s fires at roughly 0, 0.5 and 1.0 s.
    if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android &&
      UnityEngine.Input.GetKey( KeyCode.Escape ) &&
      Time.time > m_fBackTime + 0.5f )
    {
      m_fBackTime = Time.time;
      GlobalUIManager.Instance.BackButton_Public(true);
    }
    
    // Counts down from 3.3 s; after 3.3 s of frames the value drops below zero and is reset to
    // 3.3.
    m_fRemainGCCollectTime -= Time.deltaTime;
    if (m_fRemainGCCollectTime < 0.0f)
    {
      m_fRemainGCCollectTime = m_fGCCollectTime;
    }
  }

#endregion

  #region Unity Native Plugin CallBack Methods
  /// <summary>
  /// Called by the native plugin with a numeric code; int.Parse throws on text that is not a
  /// number. Codes 1 and 3 show an OK popup whose button calls OnBack by name, and any other code
  /// does nothing.
  /// </summary>
  private void OnHackDetected( string arg )
  {
    int nHackType = int.Parse( arg );
    string text = "게임에 악영향을 미치는 프로그램이 탐지되어 게임을 종료합니다";
    switch ( nHackType )
    {
      case 1:
        text = "게임에 악영향을 미치는 프로그램이 탐지되어 게임을 종료합니다";
        GameUI.ActiveOKPopup(true, text, this, "OnBack", 40);
        break;
      case 3:
        text = "게임에 악영향을 미치는 프로그램이 탐지되어 게임을 종료합니다";
        GameUI.ActiveOKPopup(true, text, this, "OnBack", 40);
        break;
      default:
        break;
    }
  }

  /// <summary>
  /// Runs from the popup button set up in OnHackDetected; it disposes the process's thread objects,
  /// kills the process, then makes the exit calls.
  /// </summary>
  private void OnBack()
  {
    System.Diagnostics.ProcessThreadCollection threadcoleection = System.Diagnostics.Process.GetCurrentProcess().Threads;
    foreach ( System.Diagnostics.ProcessThread thread in threadcoleection )
    {
      thread.Dispose();
    }

    System.Diagnostics.Process.GetCurrentProcess().Kill();
    UnityEngine.Resources.UnloadUnusedAssets();
    UnityToApp.GameExit();

    UnityEngine.Application.Quit();
  }

  // 선물하기  
  // 선물하기에 성공했을 경우 호출 될 함수 입니다.
  public void onGetGift( string arg )
  {
    // Logs the raw JSON before forwarding it.
    Debug.Log( "onGetGift JSON Data : \"" + arg );
    // Gift and live callbacks that arrive before SetRalraTiaMessageDelegate has been called are
    // only logged and then lost.
    if ( m_RalraTiaDelegater != null )
    {
      m_RalraTiaDelegater.onGetGift( arg );
    }
  }

  // 선물하기  
  // 선물하기에 실패했을 경우 호출 될 함수 입니다.
  public void onGetGiftFailed( string arg )
  {
    // Logs the failure argument, then forwards it only if a delegate is set.
    Debug.Log( "onGetGiftFailed arg : \"" + arg );
    if ( m_RalraTiaDelegater != null )
    {
      m_RalraTiaDelegater.onGetGiftFailed( arg );
    }
  }

  // 잼빌 라이브 버튼을 클릭했을 때 호출 됩니다.
  private void RalratiaLiveOnEvent( string arg )
  {
    // Forwards first and logs afterwards, so the log line appears even with no delegate set.
    if ( m_RalraTiaDelegater != null )
    {
      m_RalraTiaDelegater.RalratiaLiveOnEvent( arg );
    }
    Debug.Log( "RalratiaLiveOnEvent arg : \"" + arg );
  }

  /// <summary>
  /// Passing false makes the next NetResume skip its disconnect; NetResume sets the flag back to
  /// true, so one false covers only one resume.
  /// </summary>
  public void SetNetResumr(bool bResume)
  {
    m_bNetResume = bResume;
  }

  /// <summary>
  /// Drops the connection only when a net manager is set, the flag allows it and it is connected;
  /// Disconnect is followed by OnDisconnect so the manager runs its disconnect handling.
  /// </summary>
  public void NetResume()
  {
    if ( m_NetManager != null &&
          m_bNetResume == true &&
          m_NetManager.IsConnected() )
    {
      m_NetManager.Disconnect();
      m_NetManager.OnDisconnect();
    }
    m_bNetResume = true;
  }

  /// <summary>
  /// On resume, the network is reset first, then the delegate is told, the mission popup closes,
  /// any tutorial is forced off, and the pause popup opens only in the play manager.
  /// </summary>
  private void onGameResume( string arg )
  {
    Debug.Log( "onGameResume arg : \"" + arg );

    NetResume();

    if ( m_RalraTiaDelegater != null )
    {
      m_RalraTiaDelegater.onGameResume( arg );
    }

    if ( GameUI.IsActive_MissionAssignPopup() )
    {
      GameUI.CloseMissionAssignPopup();
    }

    if ( GlobalData.GetTutorialManager().IsOnTutorial() )
    {
      GlobalData.GetTutorialManager().ForceDeactiveTutorial();
    }

    MonoBehaviourExtend pGameManager = GlobalData.GetGameManager();
    if ( pGameManager != null &&
      pGameManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER )
    {
      GameUI.OpenGamePausePopup();
    }
  }

  /// <summary>
  /// Stored in m_LogoSceneMAnager.
  /// </summary>
  public void SetLogoSceneManager(LogoSceneManager logoSceneManager)
  {
    m_LogoSceneMAnager = logoSceneManager;
  }

  // 스래드를 생성하는 시점에서 볼륨이 볼륨버튼으로 생성되면 이 방식으로 처리하지 않으면 강제종료됨..
  private void onCreateSurface(string arg)
  {
    // 현재 게임씬에서만 로고씬으로 이동
    MonoBehaviourExtend pGameManager = GlobalData.GetGameManager();
    // Same play-manager check as the flag path in Update; in-game bundles are unloaded before
    // LogoScene loads.
    if (pGameManager != null &&
      pGameManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
    {
      AssetBundleManager.UnLoadInGameUsingBundle();
      Application.LoadLevel("LogoScene");
      Debug.LogError("OnCreateSurface : \"" + arg);
    }
  }
  #endregion

  /// <summary>
  /// Unloads all asset bundles when the application quits.
  /// </summary>
  void OnApplicationQuit()
  {
    AssetBundleManager.UnloadAll();
  }
  #region 타이틀 및 로비 공통
  /// <summary>
  /// Backs FirstEnter; starts true until set otherwise.
  /// </summary>
  private bool m_bFirstEnter = true;

  /// <summary>
  /// Both values stay as set until the next call; the getters below return them unchanged.
  /// </summary>
  public void SetShopJump(int Page, int ElemID)
  {
    m_ShopJumpPage = Page;
    m_ShopJumpElemID = ElemID;
  }

  public int GetShopJumpPage()
  {
    return m_ShopJumpPage;
  }

  public int GetShopJumpElemID()
  {
    return m_ShopJumpElemID;
  }

  /// <summary>
  /// Read back through GetTeammanagementJumpType.
  /// </summary>
  public void SetTeamManagementJump(TEAMMANAGEMENT_SCENE_TYPE type)
  {
    m_TeamManagementJumpPage = type;
  }

  public TEAMMANAGEMENT_SCENE_TYPE GetTeammanagementJumpType()
  {
    return m_TeamManagementJumpPage;
  }

  /// <summary>
  /// Maps m_LoadScene to a Unity scene name and yields the async load, so the coroutine resumes
  /// once loading finishes. Most names match the enum, but OptionScene loads GameOptionScene and
  /// HelpScene loads GameHelpScene. A scene without a case leaves m_AsyncLoad as it was, so the
  /// yield gets the earlier operation or null.
  /// </summary>
  IEnumerator OnLoadScene()
  {
    switch (m_LoadScene)
    {
    case GameScene.PreLoadingScene:
      m_AsyncLoad = Application.LoadLevelAsync("PreLoadingScene");
      break;

    case GameScene.TeamCreateScene:
      m_AsyncLoad = Application.LoadLevelAsync("TeamCreateScene");
      break;
    case GameScene.MainMenuScene:
      m_AsyncLoad = Application.LoadLevelAsync("MainMenuScene");
      break;
    case GameScene.SinglePlayMenuScene:
      m_AsyncLoad = Application.LoadLevelAsync("SinglePlayMenuScene");
      // Entering the single-play menu clears the scene stack and records one ENTRY_MAINMENU
      // mission event.
      m_GameSceneManager.ClearSceneStack();
      m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.ENTRY_MAINMENU,1,true);
      break;
    case GameScene.OtherTeamSelectScene:
      m_AsyncLoad = Application.LoadLevelAsync("OtherTeamSelectScene");
      break;

    case GameScene.ShopScene:
      m_AsyncLoad = Application.LoadLevelAsync("ShopScene");
      break;

    case GameScene.TeamManagementScene:
      m_AsyncLoad = Application.LoadLevelAsync("TeamManagementScene");
      break;

    case GameScene.OptionScene:
      m_AsyncLoad = Application.LoadLevelAsync("GameOptionScene");
      break;

    case GameScene.HelpScene:
      m_AsyncLoad = Application.LoadLevelAsync("GameHelpScene");
      break;

    case GameScene.MissionScene:
      m_AsyncLoad = Application.LoadLevelAsync("MissionScene");
      break;

    case GameScene.RankScene:
      m_AsyncLoad = Application.LoadLevelAsync("RankScene");
      break;
    case GameScene.LeagueIntroScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueIntroScene");
      break;
    case GameScene.LeagueMainScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueMainScene");
      break;
    case GameScene.LeagueSettingScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueSettingScene");
      break;
    case GameScene.LeagueRankScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueRankScene");
      break;
    case GameScene.LeagueScheduleScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueScheduleScene");
      break;
    case GameScene.LeagueGongPointRankScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueGongPointRankScene");
      break;
    case GameScene.LeagueMatchInfoScene:
      m_AsyncLoad = Application.LoadLevelAsync( "LeagueMatchInfoScene" );
      break;
    case GameScene.PostSeasonMatchInfoScene:
      m_AsyncLoad = Application.LoadLevelAsync( "PostSeasonMatchInfoScene" );
      break;
    case GameScene.LeagueMatchResultScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueMatchResultScene");
      break;
    case GameScene.LeagueTargetScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueTargetScene");
      break;
    case GameScene.LeagueHallOfFameScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueHallOfFameScene");
      break;
    case GameScene.LeagueResultScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueResultScene");
      break;
    case GameScene.LeagueEndScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueEndScene");
      break;
    case GameScene.PostSeasonMatchResultScene:
      m_AsyncLoad = Application.LoadLevelAsync("PostSeasonMatchResultScene");
      break;
    case GameScene.LeagueHiddenSelectScene:
      m_AsyncLoad = Application.LoadLevelAsync("LeagueHiddenSelectScene");
      break;
    case GameScene.PostSeasonResultScene:
      m_AsyncLoad = Application.LoadLevelAsync("PostSeasonResultScene");
      break;
    case GameScene.PlaySettingScene:
      m_AsyncLoad = Application.LoadLevelAsync("PlaySettingScene");
      break;
    case GameScene.MailBoxScene:
      m_AsyncLoad = Application.LoadLevelAsync("MailBoxScene");
      break;
    case GameScene.Network_MainScene:
      m_AsyncLoad = Application.LoadLevelAsync("Network_MainScene");
      break;
    case GameScene.Network_BattleModeScene:
      m_AsyncLoad = Application.LoadLevelAsync("Network_BattleModeScene");
      break;
    case GameScene.Network_BattleModeResultScene:
      m_AsyncLoad = Application.LoadLevelAsync("Network_BattleModeResultScene");
      break;
    }

    yield return m_AsyncLoad;
  }
  #endregion

}
