/*
 * Drives the game options screen. Start finds the level and network managers, registers itself for
 * server messages, fills every label from the common string table, and copies the stored config
 * into the sliders and toggles. Slider and button handlers write each change back into the level
 * manager's config and apply it to music, sound effects, vibration or the native push setting.
 * League reset clears local league data and notifies the server without waiting for a reply. Team
 * reset sends a request carrying the found item's ID and wipes team data only after a success
 * reply that also consumes the item. GameOptionSceneUI wraps the named scene objects and two
 * popups and must be initialized before any of its setters run.
 */
using System;
using UnityEngine;

/// <summary>
/// Implements INetwork so the net manager can deliver replies here once Initialize has passed this
/// object to SetInterface.
/// </summary>
public class GameOptionSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Created in Initialize, so the slider and button handlers check it for null before reading
    /// control values.
    /// </summary>
    GameOptionSceneUI m_SceneUI = null;

    // 초기화가 한번만 되도록
    bool m_bInitialize = false;

    // 참조 변수
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;

    // 사용할 아이템 고유 ID
    UInt32 m_uiUsingItemUniqueID = 0;

    public GameOptionSceneManager() { }

    public override int GetClassType()
    {
        return 19;
    }

    // Use this for initialization
    void Start()
    {
        Initialize();
    }

    void Initialize()
    {
        // Start is the only caller in this class, and the flag makes any later call do nothing.
        if (m_bInitialize)
            return;
        m_bInitialize = true;

        // 참조 변수 설정
        GameObject LM = GameObject.Find("LevelManager");
        if (LM)
            LEVEL_MANAGER = LM.GetComponent<s_LevelManager>();

        GameObject NM = GameObject.Find("NetManager");
        if (NM)
        {
            NETMANAGER = NM.GetComponent<s_NetManager>();
            // Registering here routes the reply to R_TEAM_DELETE into OnReceiveServerMessage.
            NETMANAGER.SetInterface(this);
        }

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        // The UI wrapper must be built and attached before any of the Set calls below, because
        // each of them calls into objects that AttachUI finds.
        m_SceneUI = new GameOptionSceneUI();
        m_SceneUI.Initialize();

        // The push flag is re-read from the device each time the screen opens, so the native
        // setting wins over whatever the saved config held.
        LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_push = UnityToApp.isUserAcceptC2dm();


        BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        // 몇가지 Text 설정
        GameObject title = GameObject.Find("TitleText");
        title.GetComponent<SpriteText>().Text = commonStringTBL.GetString(220563);	// 환경 설정


        // Popup
        m_SceneUI.SetUseItemTitle(commonStringTBL.GetString(220335));   // 아이템 사용하기
        m_SceneUI.SetUseItemDesc(commonStringTBL.GetString(220336));     // 리그 만들기
        m_SceneUI.SetUseItemName(commonStringTBL.GetString(220337));        // 리그 초기화

        m_SceneUI.SetUseItemWarning(commonStringTBL.GetString(220339)); // "경고! 리그컨텐츠를 포기하면 랭킹리셋, 강화레벨 초기화 등 현재 진행하고 있는 모든  리그 게임 정보가 초기화 됩니다."
        m_SceneUI.SetUseItemOKName(commonStringTBL.GetString(220562));   // "확인"
        m_SceneUI.SetUseItemCancelName(commonStringTBL.GetString(220560));// "취소"
        m_SceneUI.SetUseItemBuyName(commonStringTBL.GetString(220569));  //  "구매하기"

        m_SceneUI.SetInitLeagueTitle(commonStringTBL.GetString(220342));       // 리그 초기화
        m_SceneUI.SetInitLeagueDesc(commonStringTBL.GetString(220343));        // 리그 초기화 설명
        m_SceneUI.SetInitLeagueWarning(commonStringTBL.GetString(220344));     // 리그 초기화 경고

        m_SceneUI.SetInitLeagueButton(commonStringTBL.GetString(220342));        // 리그 초기화
        m_SceneUI.SetInitTeamButton(commonStringTBL.GetString(220335));         // 팀 초기화

        m_SceneUI.SetInitLeagueOK(commonStringTBL.GetString(220340));     // 리그 초기화 OK
        m_SceneUI.SetInitLeagueCancel(commonStringTBL.GetString(220341)); // 리그 초기화 Cancel


        // Both popups start hidden, so OnBackButton returns true until the user opens one.
        m_SceneUI.ShowUseItemPopup(false);
        m_SceneUI.ShowInitLeagueGroup(false);


        // The sliders and toggles take their starting values from the saved config, so they show
        // the current settings on entry.
        m_SceneUI.SetEffectSoundVolum(LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_effVolume);
        m_SceneUI.SetBgSoundVolum(LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_bgmVolume);

        m_SceneUI.SetAutoContactButton(LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_AutoTracking);
        m_SceneUI.SetPushButton(LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_push);
        m_SceneUI.SetVibeButton(LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_vibe);

        m_SceneUI.SetAutoContactTextName(commonStringTBL.GetString(220564));        // 자동 접속
        m_SceneUI.SetBgSoundVolumeTextName(commonStringTBL.GetString(220565));      // 배경 음악
        m_SceneUI.SetEffectSoundVolumeTextName(commonStringTBL.GetString(220566));  // 효과 음악
        m_SceneUI.SetPushTextName(commonStringTBL.GetString(220567));               // 알림 메아지
        m_SceneUI.SetVibrationTextName(commonStringTBL.GetString(220568));          // 진동



        // Scene change setup on the global UI runs only when its instance exists, while
        // BGMManager.Instance on the next line is used without that check.
        if (GlobalUIManager.Instance != null)
            GlobalUIManager.Instance.SceneChangeSetting();

        BGMManager.Instance.PlayMenuBGM();
    }

    #region :: 상속함수

    // Radio 오른쪽 Joystick Press
    public override void RJoystickOnPress(RJoyStick stick)
    { }

    // Radio 오른쪽 Joystick Release
    public override void RJoyStickOnRelease(RJoyStick stick)
    { }

    // Radio 오른쪽 Joystick 각도 or 캡슐 변화
    public override void RJoyStickOnChange(RJoyStick stick)
    { }

    // UI 이벤트
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    { }

    // 오브젝트 보고 받음
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    { }

    // 모션 끝날때 호출
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    { }

    // 모션 끝날때 호출
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    { }

    // BackButton
    public bool OnBackButton()
    {
        // Popup 창이 뜨면 닫는다.
        if (m_SceneUI.IsShowInitLeagueGroup() == true)
        {
            // The league popup is checked first, so if both popups were somehow open one back
            // press closes only that one. Returning false tells the caller the back press was
            // handled here.
            OnInitLeague_CancleButton();
            return false;
        }
        if (m_SceneUI.IsShowUseItemPopup() == true)
        {
            OnUseItem_CancleButton();
            return false;
        }

        // True means no popup was open, so the caller may go ahead with its own back handling.
        return true;
    }

    #endregion

    #region :: Slider , Button

    protected void OnBgSoundVolumeSlider()
    {
        if (m_SceneUI != null)
        {
            // The slider value is stored in config first, and the same stored value is then
            // applied to the playing music.
            LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_bgmVolume = m_SceneUI.GetBgSoundVolum();

            if (BGMManager.Instance != null)
                BGMManager.Instance.SetVolume(LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_bgmVolume);
        }
    }

    protected void OnEffectSoundVolumeSlider()
    {
        if (m_SceneUI != null)
        {
            // The config is written before the sound manager's SetVolume is called, which takes no
            // argument.
            LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_effVolume = m_SceneUI.GetEffectSoundVolum();

            GameObject soundObj = GameObject.Find("CommonSoundSource");
            CommonSoundManager soundMgr = soundObj.GetComponent<CommonSoundManager>();
            soundMgr.SetVolume();


        }
    }

    protected void OnAutoContactButton()
    {
        if (m_SceneUI != null)
        {
            // Only the stored flag changes here, and nothing else reacts to it in this class.
            LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_AutoTracking = m_SceneUI.GetAutoContactButton();
        }
    }

    protected void OnPushButton()
    {
        if (m_SceneUI != null)
        {
            // The stored flag is flipped rather than read from the toggle, and the native accept
            // setting is updated to the same value so the two stay in step.
            if (LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_push == true)
            {
                LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_push = false;
                UnityToApp.setUserAcceptC2dm(false);
            }
            else
            {
                LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_push = true;
                UnityToApp.setUserAcceptC2dm(true);
            }
        }
    }

    protected void OnVibrationButton()
    {
        if (m_SceneUI != null)
            LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_vibe = m_SceneUI.GetVibeButton();

        // A short vibration plays as feedback only when the new setting is on. This check runs
        // even when m_SceneUI is null, using whatever value was stored before.
        if (LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_vibe == true)
            Handheld.Vibrate();
    }

    // 팀 초기화
    protected void OnInitTeamButton()
    {
        // Opens the popup and then counts the items whose effect category is team deletion. The
        // lookup also sets m_uiUsingItemUniqueID, which the OK button later sends.
        m_SceneUI.ShowUseItemPopup(true);

        // 아이템 개수 찾기
        BItemTBL itemTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        int itemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM, itemTBL, out m_uiUsingItemUniqueID);
        // With zero or fewer items the OK button is disabled, so the user can only cancel or buy.
        if (itemCount <= 0)
        {
            m_SceneUI.SetUseItemEnableOKButton(false);
        }

        BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        // The count is shown between two table strings. For example, with 2 items the text is the
        // first string, then "2", then the second string.
        m_SceneUI.SetUseItemCount(commonStringTbl.GetString(220223) + itemCount + commonStringTbl.GetString(220224));
    }

    // 리그 초기화
    protected void OnInitLeagueButton()
    {
        m_SceneUI.ShowInitLeagueGroup(true);
    }

    // Item Use Buy
    protected void OnUseItem_BuyButton()
    {
        // Sets the shop jump on the level manager with these fixed arguments before pushing the
        // shop scene.
        GlobalData.GetLevelManager().SetShopJump(3, 3300014);
        LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
    }

    // Item Use OK
    protected void OnUseItem_OKButton()
    {
        // Only the request is sent here. The popup stays open under the loading UI until the reply
        // arrives.
        _REQ_TEAM_DELETE();
    }

    // Item Use Cancle
    protected void OnUseItem_CancleButton()
    {
        m_SceneUI.ShowUseItemPopup(false);
    }

    // InitLeague OK
    protected void OnInitLeague_OKButton()
    {
        // The server is notified first and no reply is awaited, because OnReceiveServerMessage has
        // no case for a league cancel. Local league data is then cleared and the season rank reset
        // before leaving for the single play menu.
        _NOTIFY_LEAGUE_CANCEL();

        LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
        LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();

        // Log
        string addLog = string.Format("DeleteLeagueData GameOptionSceneManager.OnInitLeague_OKButton()");
        LEVEL_MANAGER.LogFile(addLog);

        // 시즌 랭킹 초기화
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitSeasonRank();

        // 팀 만들기 화면으로~
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
    }

    // InitLeague Cancle
    protected void OnInitLeague_CancleButton()
    {
        m_SceneUI.ShowInitLeagueGroup(false);
    }

    #endregion

    #region :: Network

    void _REQ_TEAM_DELETE()
    {
        // The loading UI shown here is hidden again by the A_TEAM_DELETE handler on every reply,
        // whether it succeeds or fails.
        GameUI.ActiveLoadingUI(true, string.Empty);

        // Each message is framed by SerializeStart and SerializeEnd, with its fields written in
        // between.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_DELETE);

        // The unsigned ID is cast to Int32 with the same 32 bits, and the reply handler casts it
        // back to UInt32.
        NETMANAGER.Write.Serialize((Int32)m_uiUsingItemUniqueID);

        NETMANAGER.Write.SerializeEnd();
    }

    void _NOTIFY_LEAGUE_CANCEL()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_CANCEL);

        NETMANAGER.Write.SerializeEnd();

        // 팀원 스테미너 MAX
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();
    }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // Only A_TEAM_DELETE is handled here, and any other protocol type is ignored.
        switch (pType)
        {
            case PROTOCAL_TYPE.A_TEAM_DELETE:
                {
                    // The reply is read as one byte of result and then an Int32 item ID, and this
                    // order must match the stream.
                    byte byResult = NETMANAGER.Read.ReadByte();
                    Int32 nowItemUniqueID = NETMANAGER.Read.ReadInt32();

                    // A result of 0 means success, and any other value is only logged.
                    if (byResult == 0)
                    {
                        // 서버에서 클라정보 초기화 요청
                        bool isPrevCash = false;
                        // Local data is wiped only if one unit of the item the server names can be
                        // taken away. If DecreaseItemData returns false, nothing is reset and the
                        // screen stays.
                        if (LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((UInt32)nowItemUniqueID, 1, out isPrevCash) == true)
                        {
                            // Clears league, in-game, team, player and card data, then the lineup
                            // and daily mission records, before moving to the team create scene.
                            LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
                            LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();
                            LEVEL_MANAGER.m_GameDataStorage.DeleteOnGameData();
                            LEVEL_MANAGER.m_GameDataStorage.DeleteMyTeamData();
                            LEVEL_MANAGER.m_GameDataStorage.DeleteTeamPlayerData();
                            LEVEL_MANAGER.m_GameDataStorage.DeleteMyteamCardPlayerData();

                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearLineUp();

                            LEVEL_MANAGER.m_MissionManager.ResetDailyMissionRecordAll();

                            // Log
                            string addLog = string.Format("DeleteLeagueData GameOptionSceneManager.OnReceiveServerMessage(PROTOCAL_TYPE.A_TEAM_DELETE)");
                            LEVEL_MANAGER.LogFile(addLog);

                            // The menu music is stopped and the global UI turned off, because the
                            // next scene starts team creation from scratch.
                            if (BGMManager.Instance != null)
                                BGMManager.Instance.StopMenuBGM();

                            if (GlobalUIManager.Instance != null)
                                GlobalUIManager.Instance.AllDeactive();


                            LEVEL_MANAGER.PushScene(GameScene.TeamCreateScene, false);
                        }
                    }
                    else
                    {
                        Debug.LogError("Network : A_TEAM_DELETE Error : " + byResult);
                    }

                    // Runs after the success or error branch, so the loading UI is always closed
                    // for this reply.
                    GameUI.ActiveLoadingUI(false, string.Empty);
                }
                break;
        }
    }

    public void OnConnectServer() { }

    public void OnDisconnectServer() { }

    #endregion


    // 테스트 코드
    void OnGUI()
    {
        Utility.OnGUI();
    }

};

/// <summary>
/// Holds the scene objects found by name and the two popups. Its getters and setters read or write
/// their components directly.
/// </summary>
public class GameOptionSceneUI
{
    // Popup
    UseItemPopup m_UseItemPopup;
    /// <summary>
    /// Both popups are created in AttachUI, so calls such as ShowUseItemPopup before Initialize
    /// would use a null reference.
    /// </summary>
    InitLeaguePopup m_InitLeaguePopup;

    GameObject m_BgSoundVolumeSlider;       // 배경 음악 볼륨 설정 Slider
    GameObject m_EffectSoundVolumeSlider;   // 효과 음악 볼륨 설정 Slider

    GameObject m_AutoContactButton;     // 자동 접속 버튼s
    GameObject m_PushButton;			// 알림 메시지 버튼
    GameObject m_VibrationButton;		// 진동 버튼

    GameObject m_InitLeagueButton;		// 리그 초기화 버튼
    GameObject m_InitTeamButton;		// 팀 초기화 버튼

    GameObject m_AutoContactText;       // 자동 접속 Label
    GameObject m_BgSoundVolumeText;     // 배경 음악 Label
    GameObject m_EffectSoundVolumeText; // 효과음 Label
    GameObject m_PushText;              // 알림 메시자 Label
    GameObject m_VibrationText;         // 진동 Label

    public GameOptionSceneUI()
    { }

    // 초기화
    public void Initialize()
    {
        UIAdjustTool uiAdjustTool = new UIAdjustTool();
        // UI layout info is loaded before AttachUI looks up the scene objects.
        uiAdjustTool.LoadUIInfo();

        // Slider, 버튼 연결
        AttachUI();
    }

    void AttachUI()
    {
        // GameObject.Find returns only active objects with these exact names, and a missing one
        // leaves its field null.
        m_BgSoundVolumeSlider = GameObject.Find("BgSoundVolumeSlider");
        m_EffectSoundVolumeSlider = GameObject.Find("EffectSoundVolumeSlider");

        m_AutoContactButton = GameObject.Find("AutoContactButton");
        m_PushButton = GameObject.Find("PushButton");
        m_VibrationButton = GameObject.Find("VibrationButton");
        m_InitLeagueButton = GameObject.Find("InitLeagueButton");
        m_InitTeamButton = GameObject.Find("InitTeamButton");

        m_AutoContactText = GameObject.Find("AutoContactText");             // 자동 접속
        m_BgSoundVolumeText = GameObject.Find("BgSoundVolumeText");         // 배경 음악
        m_EffectSoundVolumeText = GameObject.Find("EffectSoundVolumeText"); // 효과 음악
        m_PushText = GameObject.Find("PushText");                           // 알림 메시지
        m_VibrationText = GameObject.Find("VibrationText");                 // 진동

        m_UseItemPopup = new UseItemPopup();
        m_UseItemPopup.AttachUI();

        m_InitLeaguePopup = new InitLeaguePopup();
        m_InitLeaguePopup.AttachUI();
    }

    void Start() { }

    // UseItemPopup
    public bool IsShowUseItemPopup()
    {
        return m_UseItemPopup.IsShow();
    }
    public void ShowUseItemPopup(bool show)
    {
        m_UseItemPopup.ShowGroup(show);
    }
    public void SetUseItemTitle(string text)
    {
        m_UseItemPopup.SetTitle(text);
    }
    public void SetUseItemDesc(string text)
    {
        m_UseItemPopup.SetDesc(text);
    }
    public void SetUseItemWarning(string text)
    {
        m_UseItemPopup.SetWarning(text);
    }
    public void SetUseItemName(string text)
    {
        m_UseItemPopup.SetItemName(text);
    }
    public void SetUseItemCount(string text)
    {
        m_UseItemPopup.SetItemCount(text);
    }
    public void SetUseItemOKName(string text)
    {
        m_UseItemPopup.SetItemOKName(text);
    }
    public void SetUseItemCancelName(string text)
    {
        m_UseItemPopup.SetItemCancelName(text);
    }
    public void SetUseItemBuyName(string text)
    {
        m_UseItemPopup.SetItemBuyName(text);
    }
    public void SetUseItemEnableOKButton(bool enable)
    {
        m_UseItemPopup.SetEnableOKButton(enable);
    }

    // GameOptionScene

    // Text
    public void SetAutoContactTextName(string text)
    {
        m_AutoContactText.GetComponent<SpriteText>().Text = text;
    }
    public void SetBgSoundVolumeTextName(string text)
    {
        m_BgSoundVolumeText.GetComponent<SpriteText>().Text = text;
    }
    public void SetEffectSoundVolumeTextName(string text)
    {
        m_EffectSoundVolumeText.GetComponent<SpriteText>().Text = text;
    }
    public void SetPushTextName(string text)
    {
        m_PushText.GetComponent<SpriteText>().Text = text;
    }
    public void SetVibrationTextName(string text)
    {
        m_VibrationText.GetComponent<SpriteText>().Text = text;
    }

    // InitLeaguePopup
    public bool IsShowInitLeagueGroup()
    {
        return m_InitLeaguePopup.IsShow();
    }
    public void ShowInitLeagueGroup(bool show)
    {
        m_InitLeaguePopup.ShowGroup(show);
    }
    public void SetInitLeagueTitle(string text)
    {
        m_InitLeaguePopup.SetTitle(text);
    }
    public void SetInitLeagueDesc(string text)
    {
        m_InitLeaguePopup.SetDesc(text);
    }
    public void SetInitLeagueWarning(string text)
    {
        m_InitLeaguePopup.SetWarning(text);
    }
    public void SetInitLeagueOK(string text)
    {
        m_InitLeaguePopup.SetOK(text);
    }
    public void SetInitLeagueCancel(string text)
    {
        m_InitLeaguePopup.SetCancel(text);
    }

    // Options 

    // SoundVolumeSlider
    public float GetEffectSoundVolum()
    {
        return m_EffectSoundVolumeSlider.GetComponent<UISlider>().Value;
    }
    public void SetEffectSoundVolum(float vol)
    {
        m_EffectSoundVolumeSlider.GetComponent<UISlider>().Value = vol;
    }

    // BGSoundVolumeSlider
    public float GetBgSoundVolum()
    {
        return m_BgSoundVolumeSlider.GetComponent<UISlider>().Value;
    }
    public void SetBgSoundVolum(float vol)
    {
        m_BgSoundVolumeSlider.GetComponent<UISlider>().Value = vol;
    }

    // VibrationButton
    public void SetVibeButton(bool state)
    {
        // The toggle's state 1 means on and state 0 means off. The same mapping is used by the
        // push and auto contact toggles.
        m_VibrationButton.GetComponent<UIStateToggleBtn>().SetToggleState((state == true) ? 1 : 0);
    }
    public bool GetVibeButton()
    {
        // Any state other than 1 reads as off.
        return (m_VibrationButton.GetComponent<UIStateToggleBtn>().StateNum == 1) ? true : false;
    }

    // PushButton
    public void SetPushButton(bool state)
    {
        m_PushButton.GetComponent<UIStateToggleBtn>().SetToggleState((state == true) ? 1 : 0);
    }
    public bool GetPushButton()
    {
        return (m_PushButton.GetComponent<UIStateToggleBtn>().StateNum == 1) ? true : false;
    }

    // AutoContactButton
    public void SetAutoContactButton(bool state)
    {
        m_AutoContactButton.GetComponent<UIStateToggleBtn>().SetToggleState((state == true) ? 1 : 0);
    }
    public bool GetAutoContactButton()
    {
        return (m_AutoContactButton.GetComponent<UIStateToggleBtn>().StateNum == 1) ? true : false;
    }


    // InitLeagueButton Text
    public void SetInitLeagueButton(string text)
    {
        // The two reset buttons get their captions from Initialize in the manager.
        m_InitLeagueButton.GetComponent<UIButton>().Text = text;
    }

    // InitTeamButton Text
    public void SetInitTeamButton(string text)
    {
        m_InitTeamButton.GetComponent<UIButton>().Text = text;
    }

};
