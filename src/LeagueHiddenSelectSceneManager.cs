using UnityEngine;

/// <summary>
/// Scene manager for choosing how league play continues. Each select handler records a choice in
/// m_select and updates the description text, and OnCompleteButton applies that choice to the
/// league data, saves it and changes scene.
/// </summary>
public class LeagueHiddenSelectSceneManager : MonoBehaviourExtend
{
    private LeagueHiddenSelectSceneUI m_SceneUI;
    /// <summary>
    /// Guards Initialize so that it runs only once, even if it is called again after Start.
    /// </summary>
    private bool m_bInitialize;
    /// <summary>
    /// Set in Initialize from the scene object named "LevelManager", and read by OnCompleteButton
    /// and OnSelect3ButtonDisable.
    /// </summary>
    private s_LevelManager LEVEL_MANAGER;

    /// <summary>
    /// The pending choice, set only by the select handlers. OnCompleteButton acts only on the three
    /// AGAIN/HIDDEN values; any other value makes completion do nothing.
    /// </summary>
    private LEAGUE_HIDDEN_SELECT m_select;

    public override int GetClassType()
    {
        return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_HIDDEN_SELECT;
    }

    // Use this for initialization
    private void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        if (m_bInitialize)
            return;
        m_bInitialize = true;

        GameObject obj = GameObject.Find("LevelManager");
        if (obj)
            LEVEL_MANAGER = obj.GetComponent<s_LevelManager>();
        // Registering the manager globally lets the button handlers reach it through
        // GlobalData.GetLevelManager().
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        m_SceneUI = new LeagueHiddenSelectSceneUI();
        m_SceneUI.Initialize();

        // 文字列テーブルクラスの取得
        BCommonStringTBL tbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetTitle(tbl.GetString(220230));  // "プレイ続行条件カウント"

        // 遷移先のワイヤーフレームを生成
        if (GlobalUIManager.Instance != null)
            GlobalUIManager.Instance.SceneChangeSetting();

        // ハイドコース条件
        bool enable = (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_HiddenConditionCount >= 3) ? true : false;
        m_SceneUI.ShowNextLeagueSelectButton3Enable(enable);
        m_SceneUI.SetNextLeagueSelectDesc(tbl.GetString(220455));   // "６シーズンを終了し、プレイする条件が満たされています。どちらかのコースを選択してください。"
        // The warning area stays hidden until one of the third-button handlers shows it.
        m_SceneUI.ShowNextLeagueSelectWarning(false);
    }

    // Joystickのイベントを取る関数
    public override void RJoystickOnPress(RJoyStick stick) { }
    public override void RJoyStickOnRelease(RJoyStick stick) { }
    public override void RJoyStickOnChange(RJoyStick stick) { }

    // uiのpointer のイベントを取る関数
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }
    //オブジェクトが、浮上、沈降、削除される時に呼ばれるコールバック
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
    }
    //モーション再生が終了された時に呼ばれるコールバック
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }

    /// <summary>
    /// バックボタン押下
    /// BaseHomeSceneManager.csで処理(OnBackButton())
    /// </summary>
    public bool OnBackButton()
    {
        return false;
    }

    // 次へボタン押下
    private void OnCompleteButton()
    {
        // Each case rewrites the season state before the shared save and scene change below it.
        switch (m_select)
        {
            case LEAGUE_HIDDEN_SELECT.eLHS_AGAIN_1SEASON:
                // 再プレイ開始シーズンは1シーズン
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason = 0;   // 1シーズン目
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitHOF();
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitSeasonRank();
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AgainLastSeason = false;    // 再プレイ遷移条件な最終シーズンフラグ初期化
                break;
            case LEAGUE_HIDDEN_SELECT.eLHS_AGAIN_7SEASON:
                // 再プレイ開始シーズンは最終シーズン
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason = 6;   // 最終シーズン
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitHOF((byte)6);
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitLastSeasonRank();
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AgainLastSeason = true;     // 再プレイ遷移条件な最終シーズンフラグをON
                break;
            // The hidden season leaves the league data as it is, so that data is only saved before
            // the scene changes.
            case LEAGUE_HIDDEN_SELECT.eLHS_HIDDEN_SEASON:
                break;
            default:
                // Returning here skips the save and the transition. This happens, for example,
                // when the disabled third button set eLHS_NONE.
                return;
        }

        // The league data is written before the scene data is deleted and before the scene
        // changes, so the chosen season state is stored first.
        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();
        LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueSceneData();

        // 移動
        LEVEL_MANAGER.DeleteScene(GameScene.LeagueHiddenSelectScene);
        LEVEL_MANAGER.PushScene(GameScene.LeagueSettingScene, false);
    }

    // "やりなおす（1COM編)"ボタン押下
    private void OnSelect1Button()
    {
        m_SceneUI.ShowNextLeagueSelectWarning(false);   // 警告タイトル、警告文を非表示
        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetNextLeagueSelectDesc(tbl.GetString(220315));   // "現在の所持データがリセットされます。"

        // This only records the choice. Nothing is reset or saved until OnCompleteButton runs.
        m_select = LEAGUE_HIDDEN_SELECT.eLHS_AGAIN_1SEASON;
    }

    // "やりなおす（7COM編)"ボタン押下
    private void OnSelect2Button()
    {
        m_SceneUI.ShowNextLeagueSelectWarning(false);   // 警告タイトル、警告文を非表示
        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetNextLeagueSelectDesc(tbl.GetString(220316));   // "今から最終シーズン（７年目）を開始できます。現在の所持データがリセットされます。"

        m_select = LEAGUE_HIDDEN_SELECT.eLHS_AGAIN_7SEASON;
    }

    // "真の結末を目撃する。"ボタン押下
    private void OnSelect3ButtonEnable()
    {
        // Unlike the two restart handlers, both third-button handlers show the warning area and
        // fill it with their own text.
        m_SceneUI.ShowNextLeagueSelectWarning(true);    // 警告タイトル、警告文を表示
        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetNextLeagueSelectDesc(tbl.GetString(220317));   // "最終シーズン以外の所持データを引き継いで、もう1年プレイできます。"
        m_SceneUI.SetNextLeagueSelectWarning(tbl.GetString(220319));    // "次は最終シーズンです！"

        m_select = LEAGUE_HIDDEN_SELECT.eLHS_HIDDEN_SEASON;
    }

    // "真の結末を目撃する。"ボタン押下
    private void OnSelect3ButtonDisable()
    {
        m_SceneUI.ShowNextLeagueSelectWarning(true);    // 警告タイトル、警告文を表示
        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetNextLeagueSelectDesc(tbl.GetString(220318));   // "全項目のトレーニングで季節ごとにハイスコアを出すと、真の結末をみることができます。"
        // With a count of 1, the warning reads as the table label, a space, then "1 / 3".
        string count = tbl.GetString(220454) + " " + LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_HiddenConditionCount + " / 3";     // "クリアカウント"
        m_SceneUI.SetNextLeagueSelectWarning(count);

        // Setting eLHS_NONE clears any earlier choice, so pressing complete after this does
        // nothing.
        m_select = LEAGUE_HIDDEN_SELECT.eLHS_NONE;
    }

    private void OnGUI()
    {
        // Immediate-mode GUI drawing is handed to the shared Utility.OnGUI on each GUI event.
        Utility.OnGUI();
    }
}
