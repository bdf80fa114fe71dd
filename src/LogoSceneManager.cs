/*
 * Runs the startup logo sequence and the login handshake, then hands off to the first game scene.
 * Update advances a timer, and each time the timer passes 3.5 seconds ActiveNextScene moves one
 * stage on: first logo, company logo, asset patch download, local data load and server connect,
 * then the scene push. Connecting calls back into OnConnectServer, which sends a login request.
 * OnReceiveServerMessage handles each reply, sends the next request, and finally sets m_NextScene
 * and clears bWaitServer. The final push waits on that flag, so the server replies, the popup
 * buttons and the timer all meet in ActiveNextScene through these shared fields. Start must find
 * the LevelManager, NetManager, PatchManager and FenteMex scene objects before Initialize and
 * Update can run.
 */
using UnityEngine;

using System.Collections.Generic;
using System;
using System.Text;

/// <summary>
/// Scene controller that also acts as the network listener and the platform-message delegate for
/// the logo scene. Start registers it with the level manager, the net manager and GlobalData.
/// </summary>
public class LogoSceneManager : MonoBehaviourExtend , INetwork, IRalraTiaMessageDelegater
{
    /// <summary>
    /// Seconds that each timed stage lasts. After the second stage the timer is no longer reset, so
    /// from then on ActiveNextScene runs every frame until the scene is pushed.
    /// </summary>
    private const float m_cfLogoSceneOutTime = 3.5f;
    /// <summary>
    /// Created and started in Awake, so it exists before Start and the first Update. It is advanced
    /// only in Update and reset only by ActiveNextScene.
    /// </summary>
    private CustomTimer m_LogoSceneTimer;

    /// <summary>
    /// Makes Initialize run once even if it is called again.
    /// </summary>
    private bool m_bInitialize;

    /// <summary>
    /// Scene pushed at the end. Server replies and popup buttons overwrite it; only a complete
    /// N_GAME_PLAYINFO reply selects SinglePlayMenuScene.
    /// </summary>
    private GameScene m_NextScene = GameScene.TeamCreateScene;
    /// <summary>
    /// While true, Update ties the first logo's alpha to the time since the level loaded; PlaySound
    /// clears it one second after Start.
    /// </summary>
    private bool m_bFenteMexogoFadeIn = true;

    // Manager 
    private s_LevelManager LEVEL_MANAGER = null;
    /// <summary>
    /// Found in Start; the requests in this class write to it and the reply handler reads from it.
    /// </summary>
    private s_NetManager NETMANAGER = null;

    /// <summary>
    /// These stage flags are set strictly in this order by ActiveNextScene, so each one implies
    /// that all the earlier ones are set.
    /// </summary>
    private bool bEndFenteMexogo = false;
    private bool bEndCompanyLogo = false;
    private bool bEndDownloadPatch = false;
    /// <summary>
    /// Guards LoadData and the server connect so that they run once, even though ActiveNextScene is
    /// called every frame at that stage.
    /// </summary>
    private bool bLoadLocalData = false;
    private bool bMouseClicked = false;

    // wait for protocol
    private bool bWaitServer = false;
    
    // login
    private bool bRalratiaAccountUpdateNeed = false;
    
    // GameObject
    private GameObject m_LogoPanel;
    private AssetPatchDownloader m_AssetPatchDownloader;
    /// <summary>
    /// Last patch stage shown in the status images. Update compares it each frame and swaps the
    /// images only when the downloader's stage changes.
    /// </summary>
    private PatchSequence m_CurDownLoadSeq = PatchSequence.PatchSequence_PatchListDown;
    private GameObject m_ImgCheckPatchData;
    private GameObject m_ImgDownloading;
    private GameObject m_ImgLoadLocalData;
    private GameObject m_UpdateProgress;
    private GameObject m_UpdateFileName;
    private GameObject m_VersionText;
    private GameObject m_DataBackupPopup;
    private GameObject m_GameStartPopup;

    /// <summary>
    /// Set by the 30-second timeout. Once it is true, ActiveNextScene never pushes a scene, and the
    /// OK popup's handler is the way out.
    /// </summary>
    private bool m_LoginNoAnswer = false;

    private UIButton FenteMexLogo;

    private GameObject UISystem;

    /// <summary>
    /// Identifies this manager's kind to code that works with managers through the base class.
    /// </summary>
    public override int GetClassType()
    {
        return (int)GAMEMANAGER_TYPE.eGMT_LOGO_MANAGER;
    }

    #region Unity_Function
    /// <summary>
    /// The timer is built here, not in Start, so that it exists before any other setup in this
    /// scene.
    /// </summary>
    void Awake()
    {
        m_LogoSceneTimer = new CustomTimer();
        m_LogoSceneTimer.Time = 0f;
        m_LogoSceneTimer.Active =true;
    }

    /// <summary>
    /// Registers this object with the managers, loads the UI and logs device information.
    /// LEVEL_MANAGER is found before NETMANAGER because SetDataManager receives it, and the lines
    /// after both blocks use LEVEL_MANAGER without a check, so a LevelManager object must be in the
    /// scene.
    /// </summary>
    void Start()
    {
        // Stops the device from dimming or sleeping during a long patch download or login wait.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Manager
        GameObject levelManager = GameObject.Find("LevelManager");
        if (levelManager)
        {
            UnityToApp.setUnityListerner(levelManager);
            LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.PressKeyScene);
            LEVEL_MANAGER.SetRalraTiaMessageDelegate(this);
        }

        GameObject netManager = GameObject.Find("NetManager");
        if (netManager)
        {
            NETMANAGER = netManager.GetComponent<s_NetManager>();
            NETMANAGER.SetInterface(this);
            NETMANAGER.SetDataManager(LEVEL_MANAGER);
            // Drops any earlier connection; onCreateComplete opens a new one only after the patch
            // and the local data load.
            NETMANAGER.Disconnect();
        }

        LEVEL_MANAGER.SetNetManager(NETMANAGER);
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        // A PatchManager object must exist, because Update queries this downloader every frame
        // without a null check.
        m_AssetPatchDownloader = GameObject.Find("PatchManager").GetComponent<AssetPatchDownloader>();

        // Must follow the manager setup above: Initialize reads LEVEL_MANAGER and NETMANAGER.
        Initialize();

        if (BGMManager.Instance != null)
            BGMManager.Instance.StopMenuBGM();


        // 단말 로그정보 
        LEVEL_MANAGER.LogFile(" -----------------------------------------------------------------");
        // Device details go to the level manager's log so that a failed startup can be matched to
        // the hardware.
        LEVEL_MANAGER.LogFile(" SysInfo OS = " + SystemInfo.operatingSystem);
        LEVEL_MANAGER.LogFile(" SysInfo MemSize = " + SystemInfo.systemMemorySize);
        LEVEL_MANAGER.LogFile(" SysInfo DeviceModel = " + SystemInfo.deviceModel);
        LEVEL_MANAGER.LogFile(" SysInfo DeviceName = " + SystemInfo.deviceName);
        LEVEL_MANAGER.LogFile(" SysInfo graphicsDeviceName = " + SystemInfo.graphicsDeviceName);
        LEVEL_MANAGER.LogFile(" SysInfo graphicsDeviceVendor = " + SystemInfo.graphicsDeviceVendor);
        LEVEL_MANAGER.LogFile(" SysInfo graphicsMemorySize = " + SystemInfo.graphicsMemorySize);
        // Private and virtual memory of the current process, in bytes.
        LEVEL_MANAGER.LogFile(" SysInfo Used = " + System.Diagnostics.Process.GetCurrentProcess().PrivateMemorySize64 + "/ " + System.Diagnostics.Process.GetCurrentProcess().VirtualMemorySize64);
        LEVEL_MANAGER.LogFile(" SysInfo Screen  = (" + Screen.width +" X " + Screen.height+")");
        LEVEL_MANAGER.LogFile(" -----------------------------------------------------------------");

        LEVEL_MANAGER.SetLogoSceneManager(this);
        // Kept for the fade in Update and the colour set in PlaySound.
        FenteMexLogo = GameObject.Find("FenteMex").GetComponent<UIButton>();

        // Invoke calls methods by name, so renaming PlaySound (or the other invoked methods)
        // breaks the call without a compile error. The delay of one second matches the fade: alpha
        // reaches 1.0 at about one second after load.
        Invoke("PlaySound", 1f);
        //안드로이드 해상도 오류
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Ends the fade-in. The colour is set to full white so the logo does not stay at the last
    /// fractional alpha from Update, and then the logo sound plays.
    /// </summary>
    void PlaySound()
    {
        FenteMexLogo.Color = Color.white;        
        
        m_bFenteMexogoFadeIn = false;
        // The sound object must exist in the scene; this uses the GameObject's audio accessor, not
        // GetComponent.
        GameObject.Find("DalbenorSnd").audio.Play();
    }

    /// <summary>
    /// Reloads the UI layout data the same way Initialize does on first run.
    /// </summary>
    public void ReloadUIInfo()
    {
        UIAdjustTool UIAdjust = new UIAdjustTool();
        UIAdjust.LoadUIInfo();
    }

    /// <summary>
    /// Network callback after the connection opens. When a stored version record exists but the
    /// platform login is absent, login is requested again; its outcome arrives in
    /// RalratiaLiveOnEvent, which then calls _REQ_LOGIN. In every other case the login request goes
    /// out at once.
    /// </summary>
    public void OnConnectServer()
    {
        if (LEVEL_MANAGER.m_GameDataStorage.ReadVersion() && UnityToApp.isRalratiaLiveLogined() == 0)
        {
            // 게임빌라이브의 로그인을 다시 체크
            UnityToApp.requestFenteMexiveLogin();
        }
        else
        {
            _REQ_LOGIN();
        }
    }

    /// <summary>
    /// Runs 30 seconds after a login request is scheduled. If either account popup is open, the
    /// user is still choosing, so nothing happens. Otherwise the scene push is blocked and an OK
    /// popup is shown whose callback is "OnBack" on the level manager.
    /// </summary>
    private void LoginNoAnswer()
    {
        if (null != m_DataBackupPopup && m_DataBackupPopup.activeSelf ) 
        {
            return;
        }
        
        if (null != m_GameStartPopup && m_GameStartPopup.activeSelf)
        {
            return;
        }

        m_LoginNoAnswer = true;

        GameUI.ActiveLoadingUI(false);
        BCommonStringTBL CommonStrTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        GameUI.ActiveOKPopup(true, CommonStrTBL.GetString(220508), GlobalData.GetLevelManager(), "OnBack", (uint)40);
    }

    /// <summary>
    /// Nothing is done here on disconnect.
    /// </summary>
    public void OnDisconnectServer()
    {

    }

    /// <summary>
    /// Handles every server reply for this scene. Each case reads its fields from NETMANAGER.Read
    /// in exact wire order, so a field read in the wrong order or skipped misaligns every field
    /// after it. The usual chain is login, base info, then play info; account search and
    /// live-account replies branch into popups or further logins.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            // Answer to the device-UUID search sent by _REQ_GAMEACCOUNT_SEARCH_UUID.
            case PROTOCAL_TYPE.A_GAMEACCOUNT_SEARCH_UUID: //UUID로 게임계정 검색
                {
                    // All three fields are read whatever the result, before the branch.
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    string strLoginName = NETMANAGER.Read.ReadString();
                    Guid uuidPassword = NETMANAGER.Read.ReadGuid();

                    GameUI.ActiveLoadingUI(false);

                    // Result 0 keeps the found account's name and key in memory only; they are
                    // written to storage when the backup button calls WriteCeritificationData.
                    if (0 == btReturn)  // 자료 백업 팝업
                    {
                        LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = strLoginName;
                        LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = uuidPassword;

                        SetActive_DataBackupPopup();
  
                        // Keeps the scene waiting until a popup button picks the path.
                        bWaitServer = true;
                    }
                    else  // 게임시작하기 팝업
                    {
                        SetActive_GameStartPopup();

                        bWaitServer = true;
                    }
                }
                break;


            // Reply to _REQ_GAMEACCOUNT_LOGIN. Results 0 and 1 carry the same account fields in
            // the same order.
            case PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN: //계정 로그인
                {
                    byte btReturn = NETMANAGER.Read.ReadByte();

                    switch (btReturn)
                    {
                        case 0: // 로그인 성공
                            {
                                // The game index is read first because SetRootPath needs it, and
                                // storage access after this point depends on that path.
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex = NETMANAGER.Read.ReadInt32();

                                LEVEL_MANAGER.m_GameDataStorage.SetRootPath(); // SET GameIndex

                                // The remaining account fields are read in wire order and copied
                                // into the shared personal info and team data.
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount = NETMANAGER.Read.ReadUInt16();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = NETMANAGER.Read.ReadString();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();


                                // This flag is set only when the stored certification was used
                                // with a live login. The update links the device account to the
                                // live ID, once, and its reply may wipe local data.
                                if (bRalratiaAccountUpdateNeed)
                                {
                                    if (UnityToApp.isRalratiaLiveLogined() == 1)
                                    {
                                        bRalratiaAccountUpdateNeed = false;
                                        _REQ_RALRATIAACCOUNT_UPDATE();
                                    }
                                }

                                // bWaitServer stays set from the login request, so the scene keeps
                                // waiting for the base-info and play-info replies.
                                _REQ_GAME_BASEINFO();
                            }
                            break;

                        // Unlike result 0, this result marks the login done and sends the player
                        // straight to team creation, with no base-info request and no account-link
                        // step.
                        case 1: // 로그인 성공 - 팀멤버 보호요원
                            {
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex = NETMANAGER.Read.ReadInt32();

                                LEVEL_MANAGER.m_GameDataStorage.SetRootPath(); // SET GameIndex

                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount = NETMANAGER.Read.ReadUInt16();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount = NETMANAGER.Read.ReadByte();
                                LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = NETMANAGER.Read.ReadString();
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();
                                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = true;

                                m_NextScene = GameScene.TeamCreateScene;

                                bWaitServer = false;
                            }
                            break;


                        // The stored certification is dropped. Without a platform login, the
                        // device UUID search follows and its reply opens a popup; with one, the
                        // flow goes straight to team creation.
                        case 2: // 팀이 없으므로 팀 생성하러 가라.
                            {
                                LEVEL_MANAGER.m_GameDataStorage.DeleteCeritificationData();

                                if (UnityToApp.isRalratiaLiveLogined() == 0)
                                {
                                    _REQ_GAMEACCOUNT_SEARCH_UUID(UnityToApp.getUUID());
                                }
                                else
                                {
                                    m_NextScene = GameScene.TeamCreateScene;
                                    bWaitServer = false;
                                }
                            }
                            break;

                        // The same account is already connected elsewhere. The connection is
                        // closed and bWaitServer stays set, so the scene does not advance; the OK
                        // popup's "OnBack" callback is the way out.
                        case 3: // 같은 계정으로 동시 접속은 할 수 없음.
                            {
                                GameUI.ActiveLoadingUI(false);
                                BCommonStringTBL CommonStrTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

                                GameUI.ActiveOKPopup(true, CommonStrTBL.GetString(220790u), LEVEL_MANAGER, "OnBack", (uint)30);
                                NETMANAGER.Disconnect();
                            }
                            break;
                    }
                }
                break;

            // Reply to _REQ_RALRATIAACCOUNT_LOGIN. It carries a result and a GUID, and the GUID is
            // used as the login key where needed.
            case PROTOCAL_TYPE.A_RALRATIAACCOUNT_LOGIN: //게임빌계졍 로그인 체크
                {
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    Guid g = NETMANAGER.Read.ReadGuid();

                    switch (btReturn)
                    {
                        // Any stored certification is replaced in memory by the live ID and the
                        // server's GUID, and a login is sent with them; nothing here writes them
                        // to storage.
                        case 0: // 계정 정보 없다. 게임 빌 로그인 -> 게임 로그인
                            LEVEL_MANAGER.m_GameDataStorage.DeleteCeritificationData();

                            LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = UnityToApp.getRalratiaLiveID();
                            LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = g;
                            _REQ_GAMEACCOUNT_LOGIN(UnityToApp.getRalratiaLiveID(), g);
                            break;

                        case 1: // 계정 정보 있음.
                            // If local credentials can be read, the login uses them and flags the
                            // one-time account-link update. If not, a live account is created, and
                            // A_RALRATIAACCOUNT_CREATE continues the chain.
                            if (LEVEL_MANAGER.m_GameDataStorage.ReadCeritificationData())
                            {
                                bRalratiaAccountUpdateNeed = true;

                                _REQ_GAMEACCOUNT_LOGIN(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName, LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey); // 계정 정보로 로그인
                            }
                            else
                            {
                                LEVEL_MANAGER.m_GameDataStorage.DeleteCeritificationData();

                                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = UnityToApp.getRalratiaLiveID();
                                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = g;
                                _REQ_RALRATIAACCOUNT_CREATE();
                            }
                            break;

                        // Any other result changes nothing, so bWaitServer stays set and the scene
                        // does not advance.
                        default:
                            break;
                    }
                }
                break;

            // Reply to _REQ_RALRATIAACCOUNT_CREATE. Only result 0 continues, logging in with the
            // live ID and the new GUID; other results leave the scene waiting.
            case PROTOCAL_TYPE.A_RALRATIAACCOUNT_CREATE:
                {
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    Guid g = NETMANAGER.Read.ReadGuid();

                    if (btReturn == 0)
                    {
                        LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = UnityToApp.getRalratiaLiveID();
                        LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = g;
                        _REQ_GAMEACCOUNT_LOGIN(UnityToApp.getRalratiaLiveID(), g);
                    }
                    else
                    {
                    }
                }
                break;

            // Reply to the account-link update. Whatever the result, the version record is first
            // written as 1 with the current live ID; OnConnectServer and the live-login event
            // compare against this record on later starts.
            case PROTOCAL_TYPE.A_RALRATIAACCOUNT_UPDATE:
                {
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    Guid g = NETMANAGER.Read.ReadGuid();

                    LEVEL_MANAGER.m_GameDataStorage.m_version = 1;
                    LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID = UnityToApp.getRalratiaLiveID();
                    LEVEL_MANAGER.m_GameDataStorage.WriteVersion();


                    switch (btReturn)
                    {
                        // The live ID already owns its own account. Local league, team, card and
                        // mission data for the device account are removed, and the login is
                        // repeated with the live ID and the returned GUID. When that login reply
                        // arrives, bRalratiaAccountUpdateNeed is already false, so no second
                        // update is sent.
                        case 0:
                            LEVEL_MANAGER.m_GameDataStorage.DeleteCeritificationData();
                            LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
                            LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();
                            LEVEL_MANAGER.m_GameDataStorage.DeleteOnGameData();
                            LEVEL_MANAGER.m_GameDataStorage.DeleteMyTeamData();
                            LEVEL_MANAGER.m_GameDataStorage.DeleteTeamPlayerData();
                            LEVEL_MANAGER.m_GameDataStorage.DeleteMyteamCardPlayerData();
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear();
							
							// Records the data wipe, with the result and the stored live ID, in
							// the level manager's log.
							string str;
							str = string.Format("DeleteLeagueData LogoSceneManager.OnReceiveServerMessage(PROTOCAL_TYPE.A_RALRATIAACCOUNT_UPDATE) btReturn : {0}, LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID : {1}",
							                    btReturn,
							                    LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID);
							LEVEL_MANAGER.LogFile (str);
                            LEVEL_MANAGER.m_GameDataStorage.DeleteMyMissionRecordData();
                            LEVEL_MANAGER.m_MissionManager.ResetMissionData();            

                            // The login flag stays false until the repeated login's replies
                            // complete.
                            LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = false;
                            LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = UnityToApp.getRalratiaLiveID();
                            LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = g;

                            _REQ_GAMEACCOUNT_LOGIN(UnityToApp.getRalratiaLiveID(), g);

                            Debug.Log("Exists Ralratia Account Restart Login !!");
                            break;

                        // The link succeeded on the server. The in-memory credentials switch to
                        // the live ID and GUID, and no new login is sent because the current
                        // session stays logged in.
                        case 1://계정 링크시키는 충돌이 없음. DB에는 업데이트 됨.
                            LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = true;
                            LEVEL_MANAGER.m_GameDataStorage.DeleteCeritificationData();
                            LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = UnityToApp.getRalratiaLiveID();
                            LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = g;

                            Debug.Log("Link Ralratia Account Success!!");
                            break;

                        // Other results are only logged; the version record above has already been
                        // written.
                        default:
                            Debug.LogError("Network: DB Error!!");
                            break;
                    }
                }
                break;

            // Reply to _REQ_GAME_BASEINFO. The team byte is mapped to a team UID, and a UID of 0
            // means there is no team yet.
            case PROTOCAL_TYPE.A_GAME_BASEINFO:
                {
                    LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)NETMANAGER.Read.ReadByte());
                    // The name and deck are read only when a team exists; in that case bWaitServer
                    // stays set until N_GAME_PLAYINFO arrives.
                    if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID > 0)
                    {
                        LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = NETMANAGER.Read.ReadString();

                        // The top bar is refreshed only if the global UI is already loaded.
                        if (GlobalUIManager.Instance != null)
                            GlobalUIManager.Instance.SetTopbarTeamIcon();

                        LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck = NETMANAGER.Read.ReadInt32();
                    }
                    else
                    {
                        // With no team, the wait is released and team creation is pushed on the
                        // next ActiveNextScene call.
                        bWaitServer = false;
                        m_NextScene = GameScene.TeamCreateScene;
                    }
                }
                break;

            // Full player state after login: cards, items, match slots and missions. The card,
            // mission and item managers are cleared first, so a repeated message rebuilds them
            // instead of adding duplicates.
            case PROTOCAL_TYPE.N_GAME_PLAYINFO:
                {
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear();
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.InitPlayerCard();

                    LEVEL_MANAGER.m_MissionManager.ResetMissionData();

                    LEVEL_MANAGER.m_MyItemManager.Clear();

                    // The count is one byte, so at most 255 cards come in one message.
                    byte btCount = NETMANAGER.Read.ReadByte();

                    BPlayerCardTBL Table = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);

                    for (int i = 0; i < btCount; i++)
                    {
                        byte btSlotNo = NETMANAGER.Read.ReadByte();
                        int nKeyID = NETMANAGER.Read.ReadInt32();
                        int ntID = NETMANAGER.Read.ReadInt32();
                        byte btStarGrade = NETMANAGER.Read.ReadByte();
                        byte btLineUp = NETMANAGER.Read.ReadByte();
                        byte btHeadLuck = NETMANAGER.Read.ReadByte();
                        byte btSpeLevel = NETMANAGER.Read.ReadByte();
                        byte btLocalFav = NETMANAGER.Read.ReadByte();
                        float fStaminaCharge = NETMANAGER.Read.ReadFloat();

                        byte btLimitBreakCount = NETMANAGER.Read.ReadByte();
                        // Each card gets a fresh ten-slot limit-break array, starting at zero,
                        // because only the listed slots are sent.
                        int[] nLimitBreakArray = new int[10];
                        for (int j = 0; j < 10; j++)
                        {
                            nLimitBreakArray[j] = 0;
                        }

                        byte btArrayCount = NETMANAGER.Read.ReadByte();
                        for (int j = 0; j < btArrayCount; j++)
                        {
                            byte btLimitBreakIndex = NETMANAGER.Read.ReadByte();
                            byte btLimitBreakValue = NETMANAGER.Read.ReadByte();

                            // Index and value are always read, to keep the stream aligned, but
                            // indices of 10 or more are dropped. For example, the pairs (2,5) and
                            // (12,3) give slot 2 the value 5 and leave the rest at 0.
                            if (btLimitBreakIndex < nLimitBreakArray.Length)
                            {
                                nLimitBreakArray[(int)btLimitBreakIndex] = btLimitBreakValue;
                            }
                        }

                        BPlayerCard Data = null;
                        uint nPlayerUID = 0;

                        // A card whose template ID is not in the player card table is skipped; its
                        // fields have already been read, so the next card still lines up.
                        if (Table.FindFromTBL((uint)ntID, out Data) == true)
                        {
                            nPlayerUID = Data.m_PlayerUID;
                            uint nTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;

                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btSlotNo, nKeyID, ntID, btStarGrade, btLineUp, btHeadLuck, btSpeLevel, btLocalFav, fStaminaCharge, btLimitBreakCount, nPlayerUID, nTeamUID, nLimitBreakArray);
                        }//if(Table.FindFromTBL((uint)ntID, out Data) == true)

                        nLimitBreakArray = null;
                    }//for(int i=0; i<btCount; i++)

                    // The slot lineup is finished only after every card is created.
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.EndLoaded();
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.MakeEmptySlotLineUp();

                    // Uses the deck number stored by the base-info reply, so that reply must
                    // arrive before this one.
                    if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck > 0)
                    {
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck, false);
                    }

                    //상품 리스트 로드 해야 된다. 
                    btCount = NETMANAGER.Read.ReadByte();

                    // Items missing from the item table are skipped after their fields are read.
                    // Emblems go to their own list and all other items go to the inventory.
                    BItemTBL Product_Table = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

                    for (int i = 0; i < btCount; i++)
                    {
                        int nKeyId = NETMANAGER.Read.ReadInt32();
                        int nItemId = NETMANAGER.Read.ReadInt32();
                        byte btUpgradeCount = NETMANAGER.Read.ReadByte();
                        double lfRealRemainTime = NETMANAGER.Read.ReadDouble();
                        byte btIsEquipment = NETMANAGER.Read.ReadByte();
                        ushort usCount = NETMANAGER.Read.ReadUInt16();

                        ItemInfo Data = null;

                        if (Product_Table.FindFromTBL((uint)nItemId, out Data) == true)
                        {
                            if (Data.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_EMBLEM)
                            {
                                LEVEL_MANAGER.m_MyItemManager.AddEmblumItem(nKeyId, nItemId, btUpgradeCount, lfRealRemainTime, btIsEquipment, usCount);
                            }
                            else
                            {
                                LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nKeyId, nItemId, btUpgradeCount, lfRealRemainTime, btIsEquipment, usCount);
                            }
                        }
                    }//for(int i=0; i<btCount; i++)

                    // The match ID byte is used directly as the index into m_MatchInfo.
                    byte btMatchCount = NETMANAGER.Read.ReadByte();
                    for (int i = 0; i < btMatchCount; i++)
                    {
                        int nMatchUID = NETMANAGER.Read.ReadInt32();
                        byte btMatchID = NETMANAGER.Read.ReadByte();
                        byte btInsuranceItem = NETMANAGER.Read.ReadByte();

                        LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[(int)btMatchID].nMatchUID = nMatchUID;
                        LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[(int)btMatchID].btMatchInsuranceItem = btInsuranceItem;
                    }//for(i = 0; i < btMatchCount; i++)


                    //MyMissionRecord 정보 채우기
                    MissionRecord data = null;
                    // The mission record saved on the device is applied before the server's
                    // mission lists.
                    if (LEVEL_MANAGER.m_GameDataStorage.ReadMyMissionRecordData(out data))
                    {
                        LEVEL_MANAGER.m_MissionManager.SetMyMissionRecordData(data);
                    }

                    //Complete 미션 채우기
                    byte btCompleteMissionCount = NETMANAGER.Read.ReadByte();
                    if (btCompleteMissionCount > 0)
                    {
                        uint[] nMissionIDArray = new uint[btCompleteMissionCount];
                        for (int i = 0; i < btCompleteMissionCount; i++)
                        {
                            nMissionIDArray[i] = (uint)NETMANAGER.Read.ReadInt32();
                        }
                        LEVEL_MANAGER.m_MissionManager.SetCompleteMissionData(nMissionIDArray);
                    }

                    //Accept 미션 채우기
                    byte btAcceptMissionCount = NETMANAGER.Read.ReadByte();
                    if (btAcceptMissionCount > 0)
                    {
                        uint[] nMissionIDArray = new uint[btAcceptMissionCount];
                        for (int i = 0; i < btAcceptMissionCount; i++)
                        {
                            nMissionIDArray[i] = (uint)NETMANAGER.Read.ReadInt32();
                        }
                        LEVEL_MANAGER.m_MissionManager.SetAcceptMissionData(nMissionIDArray);
                    }

                    //Progress 미션 채우기
                    byte btProgressMissionCount = NETMANAGER.Read.ReadByte();
                    // Each progress entry carries an ID and a complete flag. For example, flags
                    // 0,1,0 send the first and third IDs to SetAcceptMissionData as a two-element
                    // array and mark the second complete.
                    if (btProgressMissionCount > 0)
                    {
                        byte btAcceptMissionCount2 = 0;
                        uint[] nMissionIDArray2 = new uint[btProgressMissionCount];
                        for (int i = 0; i < btProgressMissionCount; i++)
                        {
                            uint nMissionID = (uint)NETMANAGER.Read.ReadInt32();
                            byte bComplete = NETMANAGER.Read.ReadByte();

                            if (bComplete == 0)
                            {
                                nMissionIDArray2[btAcceptMissionCount2] = nMissionID;
                                btAcceptMissionCount2++;
                            }
                            else
                            {
                                LEVEL_MANAGER.m_MissionManager.SetCompleteMission(nMissionID);
                            }
                        }
                        if (btAcceptMissionCount2 > 0)
                        {
                            // Trims the buffer to the number of entries actually collected before
                            // passing it on.
                            uint[] nMissionIDArray3 = new uint[btAcceptMissionCount2];
                            for (int i = 0; i < btAcceptMissionCount2; i++)
                            {
                                nMissionIDArray3[i] = nMissionIDArray2[i];
                            }
                            LEVEL_MANAGER.m_MissionManager.SetAcceptMissionData(nMissionIDArray3);
                        }
                    }
                    else //진행중 없으면, 일일미션 한개 가져 옴.
                    {
                        // When nothing is in progress, the daily records are reset and a daily
                        // mission is requested from the server.
                        LEVEL_MANAGER.m_MissionManager.ResetDailyMissionRecordAll();
                        LEVEL_MANAGER.m_MissionManager._REQ_MISSION_DAILY();
                    }

                    // The mission lists are built only after all the complete, accept and progress
                    // data above has been set.
                    LEVEL_MANAGER.m_MissionManager.LoadProgressMissionList();
                    LEVEL_MANAGER.m_MissionManager.LoadMissionAssignList();

                    LEVEL_MANAGER.m_MissionManager.SetMissionDataLoad(true);
                    LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = true;

                    // Login is complete: the wait is released and the single-play menu is chosen
                    // for the push.
                    bWaitServer = false;
                    m_NextScene = GameScene.SinglePlayMenuScene;

                    // Computes the team rate from the loaded data; its average feeds the rating
                    // notification below.
                    GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
                    // the server ranks the team under the grade its rate gives
                    _NOTIFY_TEAMINFO_RATING((short)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg());
                }
                break;
        }
    }

    /// <summary>
    /// One-way notification with no reply handled here and no change to bWaitServer. It sends the
    /// grade byte derived from the value, then the value itself widened to int.
    /// </summary>
    void _NOTIFY_TEAMINFO_RATING(short value)
    {
        byte Rate = (byte)Utility.GetTeamRate(value);

        // List count
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TEAMINFO_RATING);

        NETMANAGER.Write.Serialize(Rate);
        NETMANAGER.Write.Serialize((int)value);

        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Requests the team base info for the game index that the login reply stored. XOR encryption
    /// is chosen between SerializeStart and the body; bWaitServer is left as it is.
    /// </summary>
    void _REQ_GAME_BASEINFO()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_BASEINFO);

        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);

        NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
        NETMANAGER.Write.SerializeEnd();
    }

    
    /// <summary>
    /// Asks the server about the account tied to the current live ID, AES-encrypted, and holds the
    /// scene until the reply.
    /// </summary>
    void _REQ_RALRATIAACCOUNT_LOGIN()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_RALRATIAACCOUNT_LOGIN);

        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        NETMANAGER.Write.Serialize(UnityToApp.getRalratiaLiveID());
        NETMANAGER.Write.SerializeEnd();
        bWaitServer = true;

    }

    /// <summary>
    /// Asks the server to create an account for the current live ID; A_RALRATIAACCOUNT_CREATE
    /// answers it.
    /// </summary>
    void _REQ_RALRATIAACCOUNT_CREATE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_RALRATIAACCOUNT_CREATE);

        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        NETMANAGER.Write.Serialize(UnityToApp.getRalratiaLiveID());
        NETMANAGER.Write.SerializeEnd();
        bWaitServer = true;
    }

    /// <summary>
    /// Sends the account-link request only while the platform login is still active; otherwise
    /// nothing is sent and bWaitServer is left untouched.
    /// </summary>
    void _REQ_RALRATIAACCOUNT_UPDATE()
    {
        if (UnityToApp.isRalratiaLiveLogined() == 1)
        {
            GameUI.ActiveLoadingUI(true);
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_RALRATIAACCOUNT_UPDATE);
            NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
            NETMANAGER.Write.Serialize(UnityToApp.getRalratiaLiveID());
            NETMANAGER.Write.SerializeEnd();
            bWaitServer = true;
        }
    }

    /// <summary>
    /// Sends the login name and key, AES-encrypted; the reply is handled under A_GAMEACCOUNT_LOGIN.
    /// </summary>
    void _REQ_GAMEACCOUNT_LOGIN(string strLoginID, Guid UniqueKey)
    {

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN);

        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        NETMANAGER.Write.Serialize(strLoginID);
        NETMANAGER.Write.Serialize(UniqueKey);
        NETMANAGER.Write.SerializeEnd();

        // 로그인 기다리기 ON
        bWaitServer = true;
    }

    /// <summary>
    /// Chooses the login path. A platform login goes through the live-account check; otherwise
    /// stored credentials are used if they can be read; otherwise the device UUID search runs. The
    /// first two schedule the 30-second timeout before sending. The search does not, because its
    /// reply opens a popup and waits on the user.
    /// </summary>
    void _REQ_LOGIN()
    {
        if (UnityToApp.isRalratiaLiveLogined() == 1)
        {
            Invoke("LoginNoAnswer", 30f);
            _REQ_RALRATIAACCOUNT_LOGIN();
        }
        else if (LEVEL_MANAGER.m_GameDataStorage.ReadCeritificationData())
        {
            Invoke("LoginNoAnswer", 30f);
            _REQ_GAMEACCOUNT_LOGIN(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName, LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey);
        }
        else
        {
            _REQ_GAMEACCOUNT_SEARCH_UUID(UnityToApp.getUUID());
        }
        
    }

    /// <summary>
    /// One-time scene setup. It clears the scene stack, reads config data, caches the named UI
    /// objects and hides them until ActiveNextScene shows them. GameObject.Find returns only active
    /// objects, so these must be active in the scene when this runs.
    /// </summary>
    private void Initialize()
    {
        if (m_bInitialize)
            return;

        m_bInitialize = true;

        UIAdjustTool UIAdjust = new UIAdjustTool();
        UIAdjust.LoadUIInfo();

        LEVEL_MANAGER.m_GameSceneManager.ClearSceneStack();

        LEVEL_MANAGER.m_GameDataStorage.ReadGameConfigData();

        GameObject UIC = GameObject.Find("UICamera");

        GlobalData.SetCurrentUICamera(UIC);

        m_LogoPanel = GameObject.Find("LogoPanel");
        m_LogoPanel.SetActive(false);
        m_ImgCheckPatchData = GameObject.Find("IMG_CheckPatchData");
        m_ImgDownloading = GameObject.Find("IMG_Downloading");
        m_ImgLoadLocalData = GameObject.Find("IMG_LoadLocalData");

        m_ImgCheckPatchData.SetActive(false);
        m_ImgDownloading.SetActive(false);
        m_ImgLoadLocalData.SetActive(false);

        m_UpdateProgress = GameObject.Find("UpdateProgress");
        m_UpdateProgress.SetActive(false);
        m_UpdateFileName = GameObject.Find("UpdateFileName");
        m_UpdateFileName.SetActive(false);

        m_VersionText = GameObject.Find("GameVersion");
        
        // The app's version name is shared through GlobalData and shown as "v" followed by that
        // name.
        GlobalData.g_VersionName = UnityToApp.getVersionName();
        string Ver = string.Format("v{0}", GlobalData.g_VersionName);
        m_VersionText.GetComponent<SpriteText>().Text = Ver;
        m_VersionText.SetActive(false);

        m_DataBackupPopup = GameObject.Find("DataBackupPopup");
        m_DataBackupPopup.SetActive(false);

        m_GameStartPopup = GameObject.Find("GameStartPopup");
        m_GameStartPopup.SetActive(false);

        if (GlobalUIManager.Instance != null)
            GlobalUIManager.Instance.AllDeactive();


        // Frees memory left by an earlier scene: first a collection, then in-game bundles, then
        // assets that nothing references.
        System.GC.Collect();
        AssetBundleManager.UnLoadInGameUsingBundle();
        Resources.UnloadUnusedAssets();

        // A failed reconnect elsewhere leaves a flag on the net manager. It is cleared and
        // reported once with an OK popup that has no callback target.
        if (NETMANAGER.IsReConnectFail_GotoLogo())
        {
            NETMANAGER.ClearReConnectFail();
            BCommonStringTBL CommonStrTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            GameUI.ActiveOKPopup(true, CommonStrTBL.GetString(220791), null, string.Empty, (uint)40);
        }

    }

    /// <summary>
    /// Drives the fade-in, mirrors the patch downloader's stage and progress into the UI, and
    /// advances the stage timer.
    /// </summary>
    void Update()
    {
        if (m_bFenteMexogoFadeIn)
        {
            // Alpha equals the seconds since level load, so 0.25 seconds gives 0.25; PlaySound
            // stops this at about one second.
            FenteMexLogo.Color = new Color(1, 1, 1, Time.timeSinceLevelLoad * 1);
        }

        // Progress is shown only while a download has started and has neither completed nor failed
        // on major version. After a major version failure nothing here sets bEndDownloadPatch, so
        // the scene stays at that stage.
        if (m_AssetPatchDownloader.IsStart())
        {
            if (!m_AssetPatchDownloader.IsComplete())
            {
                if (!m_AssetPatchDownloader.IsMajorVersionFail())
                {
                    if (m_CurDownLoadSeq != m_AssetPatchDownloader.GetCurSeq())
                    {
                        m_CurDownLoadSeq = m_AssetPatchDownloader.GetCurSeq();
                        switch (m_CurDownLoadSeq)
                        {
                            case PatchSequence.PatchSequence_PatchListDown:
                                {
                                    m_ImgCheckPatchData.SetActive(true);
                                    m_ImgLoadLocalData.SetActive(false);
                                    m_ImgDownloading.SetActive(false);
                                }
                                break;
                            case PatchSequence.PatchSequence_ServerDataDown:
                                {
                                    m_ImgCheckPatchData.SetActive(false);
                                    m_ImgLoadLocalData.SetActive(false);
                                    m_ImgDownloading.SetActive(true);
                                }
                                break;
                        }
                    }

                    // Progress bar and file name are refreshed every frame from the downloader.
                    m_UpdateProgress.GetComponent<UIProgressBar>().Value = m_AssetPatchDownloader.GetProgress();
                    m_UpdateFileName.GetComponent<SpriteText>().Text = m_AssetPatchDownloader.GetFileNameString();
                }
            }
            else
            {
                // Marks the patch done here and in AssetBundleManager, so a later visit to this
                // scene skips the download at the IsDone check in ActiveNextScene.
                bEndDownloadPatch = true;
                AssetBundleManager.SetDone(true);
            }
        }

        m_LogoSceneTimer.Time += Time.deltaTime;

        // During the two logo stages the timer is reset on each call. After that it keeps growing,
        // so ActiveNextScene runs every frame until a scene is pushed.
        if (m_LogoSceneTimer.Time > m_cfLogoSceneOutTime)
        {
            ActiveNextScene();
            return;
        }
    }
    #endregion

    /// <summary>
    /// Moves the startup on by one stage per call. With the 3.5-second timer, the first logo ends
    /// at about 3.5 seconds, the company logo at about 7 seconds, and after that each call waits
    /// for the patch, loads data and connects once, waits for the server, reads local data and
    /// pushes the scene.
    /// </summary>
    void ActiveNextScene()
    {
        if (!bEndFenteMexogo)
        {
            m_LogoPanel.SetActive(true);
            m_VersionText.SetActive(true);
            bEndFenteMexogo = true;
            // Resetting the timer gives the company logo its own 3.5 seconds.
            m_LogoSceneTimer.Time = 0f;

            GameObject.Find("GarlaniaSnd").GetComponent<AudioSource>().Play();

            GameObject.Find("FenteMex").SetActive(false);

            bWaitServer = true;  //Fentemex Logo가 끝날때까지 서버 답변을 기다려야 한다.
            return;
        }

        if (!bEndCompanyLogo)
        {
            // Disables the logo panel's button at the end of the company-logo stage.
            m_LogoPanel.GetComponent<UIButton>().controlIsEnabled = false;
            bEndCompanyLogo = true;
            m_LogoSceneTimer.Time = 0f;

            // If no download is running, the downloader is started, unless an earlier run already
            // marked the bundles done, in which case this stage is skipped.
            if (!m_AssetPatchDownloader.IsStart())
            {
                if (AssetBundleManager.IsDone())
                {
                    bEndDownloadPatch = true;
                }
                else
                {
                    m_AssetPatchDownloader.DownloadStart();

                    GameUI.ActiveLoadingUI(true);
                    m_UpdateProgress.SetActive(true);
                    m_UpdateFileName.SetActive(true);
                }
            }

            return;
        }

        if (!bEndDownloadPatch)
            return;

        // Local data is loaded and the server connection opened exactly once, only after the patch
        // step; the connect callback then starts the login.
        if (!bLoadLocalData)
        {
            // GameData 읽어 오기
            LEVEL_MANAGER.LoadData();
            onCreateComplete();
            bLoadLocalData = true;
        }

        if (bWaitServer)
            return;

        // Hides the loading indicator now that bWaitServer is clear.
        GameUI.ActiveLoadingUI(false);

        // 로컬 게임 데이터 읽기 
        try
        {
            // If either read throws, the local game files are removed and the player records are
            // rebuilt from the temporary copies and saved again, so bad local data does not stop
            // startup.
            LEVEL_MANAGER.m_GameDataStorage.ReadLocalGameData();
            LEVEL_MANAGER.m_GameDataStorage.ReadMyTeamData();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
            LEVEL_MANAGER.m_GameDataStorage.DeleteLocalGameData();
            LEVEL_MANAGER.m_GameDataStorage.DeleteOnGameData();
            LEVEL_MANAGER.m_GameDataStorage.DeleteOnLeagueGameData();
            LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
            LEVEL_MANAGER.m_GameDataStorage.ReadTempLeagueTeamPlayerData();
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.ReadTempMyTeamPlayerCardRecord();
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();

            LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerGongPoint();
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();
        }

        // After a login timeout no scene is pushed. Otherwise the chosen scene is pushed directly
        // once preloading has happened, and the preloading scene is pushed while it has not.
        if (!m_LoginNoAnswer)
        {
            if (GlobalData.g_PreLoading)
                LEVEL_MANAGER.PushScene(m_NextScene);
            else
                LEVEL_MANAGER.PushScene(GameScene.PreLoadingScene, true);
        }
    }

    #region Google Play Games
    public void onGetGift(string arg)
    {
    }
    public void onGetGiftFailed(string arg)
    {
    }
    #endregion

    #region Ralratia_Live

    /// <summary>
    /// Platform login events arrive as strings. Only the process-end event moves the login forward,
    /// and failure or cancel asks for the platform login again.
    /// </summary>
    public void RalratiaLiveOnEvent(string arg)
    {
        switch (arg)
        {
            case "LIVE_EVENT_LOGIN_START":
                {
                    // Ralratia Live 의 로그인이 시작할 때
                }
                break;
            case "LIVE_EVENT_LOGIN_SUCCESS":
                {
                    // Ralratia Live 의 로그인이 성공했을 때
                }
                break;
            case "LIVE_PHONEBOOK_PROCESS_END":
                {
                    //  Ralratia Live 의 로그인이 완료(성공/실패) 했을 때. 
                    if (UnityToApp.getRalratiaLiveID() != LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID)
                    {
                        LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
                        LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();
                        LEVEL_MANAGER.m_GameDataStorage.DeleteOnGameData();
                        LEVEL_MANAGER.m_GameDataStorage.DeleteMyTeamData();
                        LEVEL_MANAGER.m_GameDataStorage.DeleteTeamPlayerData();
                        LEVEL_MANAGER.m_GameDataStorage.DeleteMyteamCardPlayerData();
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear();

                        LEVEL_MANAGER.m_GameDataStorage.DeleteMyMissionRecordData();
                        LEVEL_MANAGER.m_MissionManager.ResetMissionData();
                        LEVEL_MANAGER.m_MissionManager.ResetMissionRecordData();

                        LEVEL_MANAGER.m_MyItemManager.Clear();

                        string str;
                        str = string.Format("DeleteLeagueData LogoSceneManager.FenteMexiveOnEvent(LIVE_PHONEBOOK_PROCESS_END) UnityToApp.getRalratiaLiveID() : {0}, LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID : {1}",
                                            UnityToApp.getRalratiaLiveID(),
                                            LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID);
                        // Logs the wipe with both IDs so that the account switch can be traced.
                        LEVEL_MANAGER.LogFile(str);
                    }

                    // Login starts 1.5 seconds later through Invoke, by method name.
                    Invoke("_REQ_LOGIN",1.5f);

                }
                break;
            case "LIVE_EVENT_LOGIN_FAIL":
                {
                    // Ralratia Live에 로그인 실패 했을 때.
                    UnityToApp.requestFenteMexiveLogin();
                }
                break;
            case "LIVE_EVENT_LOGIN_CANCEL":
                {
                    // Ralratia Live에 로그인 취소 했을 때.  
                    UnityToApp.requestFenteMexiveLogin();

                }
                break;
        }//switch (arg)
    }
    #endregion

    public void onGameResume(string arg)
    {
    }

    /// <summary>
    /// Opens the server connection; on success OnConnectServer continues the login. On failure the
    /// loading indicator is hidden and an external page is opened, and bWaitServer stays set.
    /// </summary>
    void onCreateComplete()
    {
        if (!NETMANAGER.ConnectServer())
        {
            GameUI.ActiveLoadingUI(false);
            Application.OpenURL("http://garlania.example/mainte.html");
        }
    }

    void OnGUI()
    {
        Utility.OnGUI();
    }

    /// <summary>
    /// These joystick, UI, report and motion callbacks from the base class do nothing in this
    /// scene.
    /// </summary>
    public override void RJoystickOnPress(RJoyStick stick)
    {
    }
    public override void RJoyStickOnRelease(RJoyStick stick)
    {
    }
    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }

    /// <summary>
    /// Looks up an existing game account by device UUID, AES-encrypted; bWaitServer is not changed
    /// here, and the reply opens one of the two popups.
    /// </summary>
    void _REQ_GAMEACCOUNT_SEARCH_UUID(string strUUID)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_SEARCH_UUID);

        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        NETMANAGER.Write.Serialize(strUUID);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Shows the backup popup and fills its buttons and texts from the common string table each
    /// time; the child objects are found by name.
    /// </summary>
    private void SetActive_DataBackupPopup()
    {
        m_DataBackupPopup.SetActive(true);

        BCommonStringTBL CommonStrTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        GameObject.Find("DataBackup_BackupBtn").GetComponent<UIButton>().Text = CommonStrTBL.GetString(220555);
        GameObject.Find("DataBackup_CreateTeamBtn").GetComponent<UIButton>().Text = CommonStrTBL.GetString(220556);

        GameObject.Find("DataBackupText1").GetComponent<SpriteText>().Text = CommonStrTBL.GetString(220551);
        GameObject.Find("DataBackupText2").GetComponent<SpriteText>().Text = CommonStrTBL.GetString(220552);
        GameObject.Find("DataBackupText3").GetComponent<SpriteText>().Text = CommonStrTBL.GetString(220553);
    }

    private void SetActive_GameStartPopup()
    {
        m_GameStartPopup.SetActive(true);

        BCommonStringTBL CommonStrTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        GameObject.Find("GameStart_GuestBtn").GetComponent<UIButton>().Text = CommonStrTBL.GetString(220554);

        GameObject.Find("GameStartText1").GetComponent<SpriteText>().Text = CommonStrTBL.GetString(220549);
        GameObject.Find("GameStartText2").GetComponent<SpriteText>().Text = CommonStrTBL.GetString(220550);
    }

    #region 백업자료 팝업 UI EventTrigger
    /// <summary>
    /// Saves the account found by the UUID search to storage, so that later starts log in with it,
    /// then logs in under the 30-second timeout.
    /// </summary>
    private void OnDataBackUpBtn()
    {
        m_DataBackupPopup.SetActive(false);
        LEVEL_MANAGER.m_GameDataStorage.WriteCeritificationData();

        Invoke("LoginNoAnswer", 30f);
        _REQ_GAMEACCOUNT_LOGIN(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName, LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey);
    }

    /// <summary>
    /// Goes to team creation without saving the found account; releasing the wait lets
    /// ActiveNextScene push on the next frame.
    /// </summary>
    private void OnCreateTeamBtn()
    {
        m_NextScene = GameScene.TeamCreateScene; // 게스트로 계정시작
        bWaitServer = false;
    }
    #endregion

    #region 게임시작 팝업 UI EventTrigger
    /// <summary>
    /// Hides the popup and asks for the platform login; RalratiaLiveOnEvent receives the outcome
    /// and starts the login from there.
    /// </summary>
    private void OnFentemexConnectBtn()
    {
        m_GameStartPopup.SetActive(false);
        UnityToApp.requestFenteMexiveLogin();
    }

    /// <summary>
    /// Starts as a guest: team creation is chosen and the wait is released, so the next
    /// ActiveNextScene call pushes it.
    /// </summary>
    private void OnGuestConnectBtn()
    {
        m_NextScene = GameScene.TeamCreateScene; // 게스트로 계정시작
        bWaitServer = false;
    }
    #endregion
    
}
