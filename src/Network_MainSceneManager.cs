/*
 * Runs the network battle-mode main screen: it announces the scene to the server, shows the battle
 * ticket count, and loads the season ranking, the overall ranking board and the board around the
 * player's own rank. Initialize starts a request chain. The my-ranking reply stores the season
 * index, then requests ranking page 1 and sends the ticket-refill notice. OnReceiveServerMessage
 * handles each reply and appends rows to parallel lists that mirror the UI boards. Once the first
 * board page arrives, Update runs the countdowns, pages in more rows and polls keyboard input. A
 * chosen opponent is held in the m_Exhibition fields until the lineup reply builds that team's
 * cards and pushes the next scene.
 */
using UnityEngine;

public class Network_MainSceneManager : MonoBehaviourExtend, INetwork
{
    Network_MainSceneUI m_SceneUI;

    bool m_bInitialize;

    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;

    /// <summary>
    /// Wall-clock second last handled by the renew countdown in Update; starting at -1 means the
    /// first update always redraws it.
    /// </summary>
    int m_BeforeRenewSecond = -1;

    /// <summary>
    /// Server "now" and season end arrive as OLE Automation dates from A_BATTLE_MYRANKING;
    /// m_NowSpan is server now minus local now, and m_BeforeSpan holds the last end countdown
    /// computed by Update.
    /// </summary>
    double m_NowDate;
    System.TimeSpan m_NowSpan;
    System.TimeSpan m_BeforeSpan;
    double m_EndDate;

    /// <summary>
    /// Local minus server difference of only the minute and second fields, not a normalized offset;
    /// Update adds them to the hourly renew countdown.
    /// </summary>
    int m_NowSpanMin;
    int m_NowSpanSec;

    /// <summary>
    /// Stays false until the first A_BATTLE_RANKINGLIST reply; Update does nothing before then.
    /// </summary>
    bool bLoadingEnd;

    // 랭크리스트
    int m_MyRankingLoadSeq;
    /// <summary>
    /// Three parallel lists, one entry per overall board row in display order, so a UI click index
    /// can be used directly as an index into each list.
    /// </summary>
    System.Collections.Generic.List<int> m_ListGameIndex = new System.Collections.Generic.List<int>();
    System.Collections.Generic.List<string> m_ListTeamName = new System.Collections.Generic.List<string>();
    System.Collections.Generic.List<uint> m_ListTeamUID = new System.Collections.Generic.List<uint>();

    /// <summary>
    /// Same parallel layout for the board around the player's own rank; rows with rank 0 are left
    /// out, so these indexes follow the displayed rows and not the server's rows.
    /// </summary>
    System.Collections.Generic.List<int> m_ListGameIndex_MyRank = new System.Collections.Generic.List<int>();
    System.Collections.Generic.List<string> m_ListTeamName_MyRank = new System.Collections.Generic.List<string>();
    System.Collections.Generic.List<uint> m_ListTeamUID_MyRank = new System.Collections.Generic.List<uint>();

    /// <summary>
    /// Last page requested for each board; the my-rank page is only recorded for upward requests.
    /// </summary>
    ushort m_nCurLoadedPage;
    ushort m_nCurMyRankLoadedPage;

    /// <summary>
    /// Row index taken from the visible board when the match button is pressed; -1 means no row is
    /// selected.
    /// </summary>
    int m_LastClick = -1;
    uint m_ExhibitionteamUID;        // 대전하고자 하는 팀의 고유번호
    string m_ExhibitionTeamName;    // 대전하고자 하는 팀의 이름
    /// <summary>
    /// -1 means no opponent is chosen yet, and StartExhibition then sends nothing.
    /// </summary>
    int m_ExhibitionGameIndex = -1;     // 대전하고자 하는 팀의 인덱스
    /// <summary>
    /// Position of the player's own row in the my-rank lists, used to scroll that board to it.
    /// </summary>
    int m_MyRanktoScrollIndex;

    /// <summary>
    /// Team name typed for search, the keyboard being polled by Update, and which board is shown
    /// (true for the my-rank board).
    /// </summary>
    string m_strName = string.Empty;
    TouchScreenKeyboard m_keyInput;
    bool m_bMyRankList;

    #region 인터페이스
    public override int GetClassType()
    {
        return (int)GAMEMANAGER_TYPE.eGMT_NETWORK_MAIN;
    }

    void Start()
    {
        Initialize();
    }
    #endregion

    #region 로컬함수
    void Initialize()
    {
        // Guard so a second call cannot re-register the interface or resend the scene and ranking
        // requests.
        if (m_bInitialize == true)
            return;

        m_bInitialize = true;


        GameObject go = GameObject.Find("LevelManager");

        if (go)
            LEVEL_MANAGER = go.GetComponent<s_LevelManager>();

        GameObject go1 = GameObject.Find("NetManager");

        if (go1)
        {
            NETMANAGER = go1.GetComponent<s_NetManager>();
            // Registers this object with the net manager as its INetwork interface; the request
            // helpers below write through NETMANAGER.Write.
            NETMANAGER.SetInterface(this);
        }

        GlobalData.g_bLeagueMode = false;

        // Must run after NETMANAGER is assigned, because _NOTIFY_GAME_SCENE dereferences it.
        _NOTIFY_GAME_SCENE(); // 여기선 _ 를 쓰기로
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        m_SceneUI = new Network_MainSceneUI();
        m_SceneUI.Initialize();
        if (GlobalUIManager.Instance != null)
            GlobalUIManager.Instance.SceneChangeSetting();
        // Lists are emptied before the first requests because every ranking reply appends to them.
        m_ListGameIndex.Clear();
        m_ListTeamName.Clear();
        m_ListTeamUID.Clear();

        m_ListGameIndex_MyRank.Clear();
        m_ListTeamName_MyRank.Clear();
        m_ListTeamUID_MyRank.Clear();

        // 배틀티켓 정보 갱신
        BItemTBL item_tbl = (BItemTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
        uint nItemUID;
        // Counts owned items in the battle ticket effect category; the out item UID is not used
        // here.
        int nCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTLE_TICKET, item_tbl, out nItemUID);
        m_SceneUI.SetBattleTicketCount(nCount);

        // Starts the chain: its reply stores the season index, then requests ranking page 1 and
        // the ticket refill.
        _REQ_BATTLE_MYRANKING();

        GlobalData.g_bBattleMode_Revenge = 0;

        // 튜토리얼임시-배틀모드
        GlobalData.GetTutorialManager().ActiveTutorial(18, false);
    }

    void _NOTIFY_GAME_SCENE()
    {
        // Sends a single byte naming the battle scene; if no writer exists, nothing is sent.
        if (NETMANAGER.Write != null)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            NETMANAGER.Write.Serialize((byte)(E_SERVER_GAME_SCENE.eGS_BATTLE));
            NETMANAGER.Write.SerializeEnd();
        }
    }

    void OnEnterBatterMode()
    {
        LEVEL_MANAGER.PushScene(GameScene.Network_BattleModeScene);
    }

    /// <summary>
    /// Asks the server for a random opponent near the player's average team rate, sent as a byte.
    /// The reply is A_BATTLE_RANDOMENEMY.
    /// </summary>
    void _REQ_BATTLE_RANDOMENEMY()
    {
        if (NETMANAGER.Write != null)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_RANDOMENEMY);
            byte pData = (byte)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamRate.GetAvg();
            NETMANAGER.Write.Serialize(pData);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    /// <summary>
    /// Shows the loading UI; the A_BATTLE_MYRANKING handler leaves it on, and it is hidden when the
    /// ranking list that follows arrives.
    /// </summary>
    void _REQ_BATTLE_MYRANKING()
    {
        if (NETMANAGER.Write != null)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_MYRANKING);
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason); // 마지막 시즌 인덱스
            NETMANAGER.Write.SerializeEnd();
        }
    }

    void _REQ_BATTLE_RANKINGLIST(ushort page)
    {
        // The page counter is updated before the writer check, so OnDragToLimit keeps advancing
        // from it even if the request is not sent.
        m_nCurLoadedPage = page;

        if (NETMANAGER.Write != null)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_RANKINGLIST);
            NETMANAGER.Write.Serialize(page);
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason); // 마지막 시즌 인덱스
            NETMANAGER.Write.SerializeEnd();
        }
    }

    void _NOTIFY_BATTLE_TICKET_REFILL()
    {
        // Unlike the other senders, this writes without checking Write for null. It is called
        // right after the my-ranking reply has been read.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_BATTLE_TICKET_REFILL);
        NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason); // 마지막 시즌 인덱스
        NETMANAGER.Write.SerializeEnd();
    }

    void _REQ_BATTLE_MYRANKINGLIST(byte updown, ushort page)
    {
        // Only upward requests (updown 1) move the recorded page; downward requests leave it
        // unchanged.
        if (updown == 1)
            m_nCurMyRankLoadedPage = page;

        if (NETMANAGER.Write != null)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_MYRANKINGLIST);
            NETMANAGER.Write.Serialize((byte)updown); // 0 : 아래방향 1 : 위
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason); // 마지막 시즌 인덱스
            NETMANAGER.Write.Serialize(page); // 페이지
            NETMANAGER.Write.SerializeEnd();
        }
    }

    /// <summary>
    /// Flips which board is shown. Until the first my-rank reply sets m_MyRankingLoadSeq to 3, the
    /// toggle only requests upward page 0, and that reply handler shows the board. After that, it
    /// switches boards directly and scrolls to the player's row.
    /// </summary>
    void ToggleRankList()
    {
        m_bMyRankList = !m_bMyRankList;

        if (m_MyRankingLoadSeq < 3)
        {
            _REQ_BATTLE_MYRANKINGLIST(1, 0);
        }
        else
        {
            m_SceneUI.ToggleRankList(m_bMyRankList);
            if (m_bMyRankList == true)
                m_SceneUI.MyRankingBoardList.GetComponent<UIScrollList>().ScrollToItem(m_MyRanktoScrollIndex, 0.0f);
        }
    }

    void MatchWithSearchResult()
    {
        // Replaces the search result popup with the confirm-match popup. The zero arguments only
        // matter when the popup is being opened.
        m_SceneUI.ActiveSearchResultExhibitionMatchPopup(true);
        m_SceneUI.ActiveSearchResultPopup(false, null, 0, 0, 0, 0, 0);
    }
    #endregion



    #region 빈함수
    ///////////////////////////
    // 아래는 INetwork 인터페이스 추상화 메소드
    public override void RJoystickOnPress(RJoyStick stick)
    {
    }

    public override void RJoyStickOnRelease(RJoyStick stick)
    {
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }

    // is called when the object is pressed
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    // is called when the reporting is generated
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
    }

    // is called when the motion is completed ( LINK TO 3DMAX )
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    // is called when the motion is completed ( LINK TO ANIMATION COMPONENT )
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }

    public bool OnBackButton()
    {
        // Returns true and does nothing else.
        return true;
    }

    // 서버에 접속했을때 호출
    public void OnConnectServer()
    {
    }

    // 서버와 접속이 끊겼을때 호출
    public void OnDisconnectServer()
    {
    }
    #endregion

    #region 네트워크 함수 - 요청/수신
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // Each case must read its fields in exactly the order and widths the server writes them;
        // changing one Read call shifts every field after it in the packet. Protocol types without
        // a case are ignored here.
        switch (pType)
        {
            case PROTOCAL_TYPE.E_BATTLE_TICKET_REFILL:
                {
                    // Every field is read whatever btReturn is, so the whole packet is consumed.
                    // Only btReturn 0 changes the inventory, and the next refill time is only
                    // logged.
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    int nNextTicketRefillTime = NETMANAGER.Read.ReadInt32();

                    byte btUseType = NETMANAGER.Read.ReadByte();

                    int nMailUID = NETMANAGER.Read.ReadInt32();
                    int nItemIndex = NETMANAGER.Read.ReadInt32();
                    byte cItemCount = NETMANAGER.Read.ReadByte();

                    // 변경된 우편 데이터 집어넣기
                    if (btReturn == 0)
                    {
                        // Use type 1 adds a new inventory entry from the mail data. Any other
                        // value only raises the count of an existing item by cItemCount, and then
                        // the ticket total is recounted for the UI.
                        if (btUseType == 1) // 완전히 새로 넣어줌(EquipedTeamIndex 등이 없음)
                            LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nItemIndex, nMailUID, 0, 0d, 0, cItemCount);
                        else // 0은 i.nItemCount 만을 가지고 있는 패킷
                            LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nItemIndex, cItemCount);
                        
                        // 배틀모드 티켓 충전은 NItemNumBer(ItemUniqueNumber = ItemIndex)
                        BItemTBL item_tbl = (BItemTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
                        uint nItemUID;
                        int nCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTLE_TICKET, item_tbl, out nItemUID);
                        m_SceneUI.SetBattleTicketCount(nCount);
                    }
                    Debug.LogWarning("btReturn:" + btReturn + ", nNextTicketRefillTime:" + nNextTicketRefillTime);
                }
                break;
            case PROTOCAL_TYPE.A_BATTLE_RANDOMENEMY:
                {
                    int nEnemyServerGameIndex = NETMANAGER.Read.ReadInt32();
                    string strTeamName = NETMANAGER.Read.ReadString();
                    byte nTeamMark = NETMANAGER.Read.ReadByte();
                    byte btTeamManagerType = NETMANAGER.Read.ReadByte();
                    int nTeamManagerLV = NETMANAGER.Read.ReadInt32();
                    int nTeamStadiumLV = NETMANAGER.Read.ReadInt32();

                    // Stores the opponent for the later lineup request; the team UID is derived
                    // from the team mark byte, not sent by the server.
                    m_ExhibitionGameIndex = nEnemyServerGameIndex;
                    m_ExhibitionTeamName = strTeamName;
                    m_ExhibitionteamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)nTeamMark);

                    GameUI.ActiveLoadingUI(false, string.Empty);
                    m_SceneUI.ActiveSearchPopup(false);
                    m_SceneUI.ActiveSearchResultPopup(true, strTeamName, nEnemyServerGameIndex, nTeamMark, btTeamManagerType, nTeamManagerLV, nTeamStadiumLV);
                    // The result popup just opened is swapped at once for the confirm-match popup.
                    MatchWithSearchResult();
                }
                break;
            case PROTOCAL_TYPE.E_BATTLE_REWARDSEASON:
                {
                    int nRankingCheck = NETMANAGER.Read.ReadInt32();

                    int nRankingCheckPool = NETMANAGER.Read.ReadInt32();
                    int nRewardItemCount = NETMANAGER.Read.ReadInt32();

                    GameObject effectGo = GameObject.Find("Eff_Success");
                    // Plays the sound on the scene object named Eff_Success if that object exists;
                    // the popup shows either way.
                    if (effectGo)
                        effectGo.audio.Play();

                    m_SceneUI.ActiveRewardPopup(true, nRankingCheck, nRankingCheckPool, nRewardItemCount);
                    // Adds one to the locally held mail count without a count from the server.
                    GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_usMailCount++;
                }
                break;
            case PROTOCAL_TYPE.A_BATTLE_SEARCH_TEAMNAME:
                {
                    // Loading is hidden and all fields are read before the error code is checked,
                    // so every outcome consumes the full packet.
                    GameUI.ActiveLoadingUI(false, string.Empty);

                    string strTeamName = NETMANAGER.Read.ReadString();
                    byte gameError = NETMANAGER.Read.ReadByte();
                    int nEnemyServerGameIndex = NETMANAGER.Read.ReadInt32();
                    byte teamMark = NETMANAGER.Read.ReadByte();
                    byte managerType = NETMANAGER.Read.ReadByte();
                    int nTeamManagerLV = NETMANAGER.Read.ReadInt32();
                    int nTeamStadiumLV = NETMANAGER.Read.ReadInt32();

                    m_SceneUI.ActiveSearchPopup(false);

                    // gameError 0 is a found team, and 1 shows string 220874, whose OK button
                    // calls ActiveSearchPopup by name to reopen the normal search popup. Any other
                    // value only closes the search popup.
                    if (gameError == 0)
                    {
                        m_ExhibitionGameIndex = nEnemyServerGameIndex;
                        m_ExhibitionTeamName = strTeamName;
                        m_ExhibitionteamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)teamMark);
                        m_SceneUI.ActiveSearchResultPopup(true, strTeamName, nEnemyServerGameIndex, teamMark, managerType, nTeamManagerLV, nTeamStadiumLV);
                        // Only a search opened for an exhibition goes on to the match prompt.
                        // Finding the player's own game index there closes the result and shows
                        // string 220899 instead.
                        if (m_SceneUI.m_bSearchPopupExhibition == true)
                        {
                            // 본인 팀 검색 시엔 대전메시지 안나타나도록.
                            if (nEnemyServerGameIndex == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex)
                            {
                                m_SceneUI.ActiveSearchResultPopup(false, null, 0, 0, 0, 0, 0);
                                GameUI.ActiveOKPopup(true, 220899, null, string.Empty, 40);
                            }
                            else
                                MatchWithSearchResult();
                        }
                    }
                    else if (gameError == 1)
                    {
                        BCommonStringTBL tbl = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        GameUI.ActiveOKPopup(true, tbl.GetString(220874), this, "ActiveSearchPopup", 40);
                    }
                }
                break;
            case PROTOCAL_TYPE.A_BATTLE_MYRANKING:
                {
                    byte btGrade = NETMANAGER.Read.ReadByte();

                    m_NowDate = NETMANAGER.Read.ReadDouble();
                    m_EndDate = NETMANAGER.Read.ReadDouble();

                    // Update adds this server-minus-local span to the local time left until
                    // m_EndDate when it draws the season countdown.
                    m_NowSpan = (System.DateTime.FromOADate(m_NowDate) - System.DateTime.Now);
                    // Only field differences. For example, local 10:15:20 and server 10:14:50 give
                    // a minute value of 1 and a second value of -30, which Update's normalization
                    // later absorbs.
                    m_NowSpanMin = System.DateTime.Now.Minute - (System.DateTime.FromOADate(m_NowDate).Minute);
                    m_NowSpanSec = System.DateTime.Now.Second - (System.DateTime.FromOADate(m_NowDate).Second);

                    // 시즌 인덱스는 받는 시점(NowTime)과 비교하여 갱신
                    LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason = NETMANAGER.Read.ReadUInt16();
                    LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();

                    // 현재 랭킹
                    byte chGrade_Team = NETMANAGER.Read.ReadByte(); // 팀의 등급
                    // The team grade byte, btExtra_Team and nWeeklyWin_Team are read only to
                    // advance the reader; the grade shown is btGrade, the first byte of the
                    // packet.
                    byte btExtra_Team = NETMANAGER.Read.ReadByte();

                    int nWeeklyWin_Team = NETMANAGER.Read.ReadInt32();
                    int nLeaguePoint_Team = NETMANAGER.Read.ReadInt32(); // 팀의 리그포인트
                    int nMyRanking_Team = NETMANAGER.Read.ReadInt32(); // 팀의 순위

                    m_SceneUI.SetMyTeamRanking(nMyRanking_Team, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, nLeaguePoint_Team, (int)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamRate.GetAvg(), btGrade);

                    // 리스트 요청
                    _REQ_BATTLE_RANKINGLIST(1);
                    _NOTIFY_BATTLE_TICKET_REFILL();
                }
                break;
            case PROTOCAL_TYPE.A_BATTLE_RANKINGLIST:
                {
                    // The first ranking list reply enables Update's countdowns, paging and
                    // keyboard polling.
                    if (bLoadingEnd == false)
                    {
                        bLoadingEnd = true;
                    }

                    byte chRowCount = NETMANAGER.Read.ReadByte(); // 로우 갯수

                    for (int i = 0; i < chRowCount; i++)
                    {
                        byte chGrade = NETMANAGER.Read.ReadByte(); // 랭크단계(4단계)
                        byte teamMark = NETMANAGER.Read.ReadByte(); // 팀문장

                        int GameIndex = NETMANAGER.Read.ReadInt32();	// 팀의 게임인덱스

                        int nRank = NETMANAGER.Read.ReadInt32();	// 순위
                        int nLeaguePoint = NETMANAGER.Read.ReadInt32();	// 리그포인트

                        string strTeamName = NETMANAGER.Read.ReadString();  // 팀 이름

                        // Odd rows get the alternate background. The row matching the player's own
                        // game index is flagged.
                        m_SceneUI.InsertElement(nRank, strTeamName, teamMark, nLeaguePoint, chGrade, this, (i % 2 == 0 ? false : true), (GameIndex == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex)); // 순위, 팀이름, 엠블렘, 리그포인트 ,배경용 이미지

                        // Inserting at Count appends, so the three lists stay in the same order as
                        // the rows just added to the board.
                        m_ListGameIndex.Insert((int)m_ListGameIndex.Count, GameIndex);
                        m_ListTeamName.Insert((int)m_ListTeamName.Count, strTeamName);
                        m_ListTeamUID.Insert((int)m_ListTeamUID.Count, Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)teamMark));
                    }

                    GameUI.ActiveLoadingUI(false, string.Empty);
                }
                break;
            case PROTOCAL_TYPE.A_BATTLE_MYRANKINGLIST:
                {
                    byte upDown = NETMANAGER.Read.ReadByte(); // 아래방향이면 0 위방향이면 1

                    // The 16-bit count is read only to advance the reader; the loops use the byte
                    // count that follows.
                    ushort iRowCount = NETMANAGER.Read.ReadUInt16(); // 로우 갯수

                    byte chRowCount = NETMANAGER.Read.ReadByte(); // 로우 갯수

                    byte[] chGrade = new byte[chRowCount]; // 랭크단계(4단계)
                    byte[] teamMark = new byte[chRowCount]; // 팀문장

                    int[] nGameIndex = new int[chRowCount];	// 팀의 게임인덱스
                    int[] nRanking = new int[chRowCount];	// 순위
                    int[] nLeaguePoint = new int[chRowCount];	// 리그포인트

                    string[] strTeamName = new string[chRowCount];  // 팀 이름

                    // All rows are read into arrays first so the second loop can walk them
                    // backwards. With 3 rows and upDown 0, idx goes 2, 1, 0.
                    for (int i = 0; i < chRowCount; ++i)
                    {
                        chGrade[i] = NETMANAGER.Read.ReadByte();
                        teamMark[i] = NETMANAGER.Read.ReadByte();
                        nGameIndex[i] = NETMANAGER.Read.ReadInt32();
                        nRanking[i] = NETMANAGER.Read.ReadInt32();
                        nLeaguePoint[i] = NETMANAGER.Read.ReadInt32();
                        strTeamName[i] = NETMANAGER.Read.ReadString();
                    }

                    for (int i = 0; i < chRowCount; ++i)
                    {
                        int idx = i;
                        if (upDown == 0) // 아래방향으로 넣어줄땐 거꾸로 넣어줌.
                            idx = ((int)chRowCount - i - 1);

                        // 퇴직한 팀은, 보상우편을 받은 팀이기때문에, 클라이언트에서 받지 않고 표시하지 않는다.
                        if (nRanking[idx] == 0)
                            continue;

                        m_SceneUI.InsertMyRankElement(nRanking[idx], strTeamName[idx], teamMark[idx], nLeaguePoint[idx], chGrade[idx], this, (i % 2 == 0 ? false : true), (nGameIndex[idx] == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex)); //나의 순위, 팀이름, 엠블렘, 리그포인트 ,배경용 이미지

                        m_ListGameIndex_MyRank.Insert((int)m_ListGameIndex_MyRank.Count, nGameIndex[idx]);
                        m_ListTeamName_MyRank.Insert((int)m_ListTeamName_MyRank.Count, strTeamName[idx]);
                        m_ListTeamUID_MyRank.Insert((int)m_ListTeamUID_MyRank.Count, Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)teamMark[idx]));

                        // If the entry just appended is the player's own team, its list position
                        // becomes the scroll target.
                        if (m_ListGameIndex_MyRank[((int)m_ListGameIndex_MyRank.Count - 1)] == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex)
                            m_MyRanktoScrollIndex = (int)(m_ListGameIndex_MyRank.Count - 1);
                    }

                    // The first reply shows the board for the current toggle state and scrolls to
                    // the player's row; later replies only hide the loading UI.
                    if (m_MyRankingLoadSeq < 3)
                    {
                        m_MyRankingLoadSeq = 3;

                        m_SceneUI.ToggleRankList(m_bMyRankList);
                        if (m_bMyRankList == true)
                            m_SceneUI.MyRankingBoardList.GetComponent<UIScrollList>().ScrollToItem(m_MyRanktoScrollIndex, 0.0f);

                        GameUI.ActiveLoadingUI(false, string.Empty);
                    }
                    else
                    {
                        GameUI.ActiveLoadingUI(false, string.Empty);
                    }

                }
                break;
            case PROTOCAL_TYPE.A_BATTLE_ENEMYLINEUP:
                {
                    BPlayerCardTBL tbl = ((BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL));

                    // 상대 팀의 선택서버 클리어
                    LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.Clear();
                    LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.InitPlayerCard();

                    // 상대 라인업 정보 수신
                    byte btCharNum = NETMANAGER.Read.ReadByte();

                    // Reads a fixed 26 slots; the btCharNum byte read above does not limit the
                    // loop.
                    for (int i = 0; i < 26; ++i)
                    {
                        byte SlotPositionIdx = NETMANAGER.Read.ReadByte();
                        int nCharacterIndex = NETMANAGER.Read.ReadInt32();
                        byte ByBackNumber = NETMANAGER.Read.ReadByte();
                        byte byBackNumberStrength = NETMANAGER.Read.ReadByte();
                        byte cGrade = NETMANAGER.Read.ReadByte();
                        byte NameChange = NETMANAGER.Read.ReadByte();
                        // Upgrade grades are indexed by type, so each type byte must be below 10,
                        // or the write throws. Types not listed stay at 0.
                        int[] nUpgradeRank = new int[10];
                        for (int ig = 0; ig < 10; ++ig)
                            nUpgradeRank[ig] = 0;
                        byte NumOfUpgradeForm = NETMANAGER.Read.ReadByte();

                        for (int j = 0; j < NumOfUpgradeForm; ++j)
                        {
                            byte _Type = NETMANAGER.Read.ReadByte();
                            byte _Grade = NETMANAGER.Read.ReadByte();

                            nUpgradeRank[(int)_Type] = _Grade;
                        }

                        BPlayerCard pTBLData = null;

                        uint PlayerUID = 0;

                        // Slots whose character index is missing from the player card table create
                        // no card, but their bytes have already been read, so the packet stays
                        // aligned.
                        if (tbl.FindFromTBL((uint)nCharacterIndex, out pTBLData))
                        {
                            PlayerUID = pTBLData.m_PlayerUID;

                            // 선택된 것
                            uint OwnerTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;

                            BPlayerCardBaseInfo m_cTemplateInfo = new BPlayerCardBaseInfo();
                            m_cTemplateInfo.initialize((uint)nCharacterIndex);

                            // Personality is picked locally at random from 0 to 4, because
                            // Random.Range with int arguments excludes the upper bound.
                            byte _Personality = (byte)UnityEngine.Random.Range(0, 5);
                            LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.CreateCard(SlotPositionIdx, 0, nCharacterIndex, ByBackNumber, byBackNumberStrength, _Personality, NameChange, cGrade, 0, (byte)m_cTemplateInfo.GetCommonStrength(), PlayerUID, OwnerTeamUID, nUpgradeRank);
                        }

                        nUpgradeRank = null;
                    }

                    // The deck index follows the 26 slots; only values above 0 apply a team deck
                    // after the empty slots are filled.
                    int nDeckIndex = NETMANAGER.Read.ReadInt32();

                    // 기존 빈자리 채워주기.
                    LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.EndLoaded();

                    // 빈슬롯에 채워 넣기
                    LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.MakeEmptySlotLineUp();


                    if (nDeckIndex > 0)
                        LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager, nDeckIndex, false);

                    // 배틀 레이트 맞추기.
                    LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID = m_ExhibitionteamUID;
                    LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamName = m_ExhibitionTeamName;
                    LEVEL_MANAGER.m_GameDataStorage.CalcNetworkOtherTeamRate();

                    // 다음씬을 위해 내가 이들과 대전함을 알림.
                    GlobalData.g_bNetworkBattleMode = true;

                    // nextscene으로
                    GlobalData.g_bNetworkExhibition = true;

                    GlobalData.g_BattleEnemyGameIndex = m_ExhibitionGameIndex;

                    LEVEL_MANAGER.PushScene(GameScene.OtherTeamSelectScene);
                }
                break;
        }
    }

    void OnGUI()
    {
        Utility.OnGUI();
    }
    #endregion

    #region 변환 로직
    void OnRankingMatchBtn()
    {
        // Reads the selection from whichever board is visible. The bounds check keeps a stale or
        // -1 click from indexing past the lists.
        if (m_bMyRankList == true)
        {
            m_LastClick = m_SceneUI.GetListLastClick_MyRank();

            if (m_LastClick != -1 &&
                m_LastClick < m_ListGameIndex_MyRank.Count)
            {
                m_ExhibitionGameIndex = m_ListGameIndex_MyRank[(int)m_LastClick];
                ActiveExhibitionMatchPopup();
            }
        }
        else
        {
            m_LastClick = m_SceneUI.GetListLastClick();

            if (m_LastClick != -1 &&
                m_LastClick < m_ListGameIndex.Count)
            {
                m_ExhibitionGameIndex = m_ListGameIndex[(int)m_LastClick];
                ActiveExhibitionMatchPopup();
            }
        }
    }

    /// <summary>
    /// Relies on the caller having checked m_LastClick against the list size, since the name and
    /// UID are read by that index without another check.
    /// </summary>
    void ActiveExhibitionMatchPopup()
    {
        m_SceneUI.ActiveExhibitionMatchPopup(true, m_LastClick, m_bMyRankList);

        if (m_bMyRankList == true)
        {
            m_ExhibitionTeamName = m_ListTeamName_MyRank[m_LastClick];
            m_ExhibitionteamUID = m_ListTeamUID_MyRank[m_LastClick];
        }
        else
        {
            m_ExhibitionTeamName = m_ListTeamName[m_LastClick];
            m_ExhibitionteamUID = m_ListTeamUID[m_LastClick];
        }
    }

    void Update()
    {
        if (bLoadingEnd)
        {
            // Season end minus local now plus the server offset. The label is redrawn only when
            // the seconds part changes.
            System.TimeSpan EndTime = (System.DateTime.FromOADate(m_EndDate) - System.DateTime.Now + m_NowSpan);
            if (EndTime.Seconds != m_BeforeSpan.Seconds)
                m_SceneUI.SetRankingClearTime(EndTime.Days, EndTime.Hours, EndTime.Minutes, EndTime.Seconds);

            m_BeforeSpan = EndTime;

            // Once per local second, draws time left to the next hour, with the minute and second
            // offsets added. Local 10:15:20 with zero offsets gives 44:40. At 10:15:00, nSec is
            // 60, which normalizes to 0 with nMin 45. A minute value outside 0 to 59 is wrapped by
            // one hour.
            if (System.DateTime.Now.Second != m_BeforeRenewSecond)
            {
                int nMin = 59 - System.DateTime.Now.Minute + m_NowSpanMin;
                int nSec = 60 - System.DateTime.Now.Second + m_NowSpanSec;

                if (nSec < 0)
                {
                    nSec = 60 + nSec;
                    nMin--;
                }
                else if (nSec >= 60)
                {
                    nSec -= 60;
                    nMin++;
                }

                if (nMin < 0)
                {
                    nMin = 60 + nMin;
                }
                else if (nMin >= 60)
                {
                    nMin -= 60;
                }

                m_SceneUI.SetRankingRenewTime(0, 0, nMin, nSec);
            }
            m_BeforeRenewSecond = System.DateTime.Now.Second;


            // 랭킹리스트 스크롤이 맨 아래에 다다르면 추가 리스트 요청
            UIScrollList templist = m_SceneUI.RankingBoardList.GetComponent<UIScrollList>();
            if (templist.IsDragToLimit() == true)
            {
                // The limit flag is cleared first so one drag queues only one request. Invoke
                // calls the page loader by name after 0.1 seconds, so the method name string must
                // match.
                templist.SetDrageToLimit(false);

                Invoke("OnDragToLimit", 0.1f);
            }

            // 나의 랭킹리스트 스크롤이 맨 위에 다다르면 추가 리스트 요청
            templist = m_SceneUI.MyRankingBoardList.GetComponent<UIScrollList>();
            if (templist.IsDragToLimit() == true)
            {
                templist.SetDrageToLimit(false);

                Invoke("OnDragToLimitMy", 0.1f);
            }

            if (m_keyInput != null)
            {
                // Handled once, when the keyboard reports done. A valid name becomes the search
                // text, and an invalid one closes the search popup and shows string 220361.
                // Clearing m_keyInput stops it being handled again.
                if (m_keyInput.done == true)
                {
                    if (Utility.CheckTeamName(m_keyInput.text) == true)
                    {
                        m_strName = m_keyInput.text;
                        m_SceneUI.SetSearchTeamName(m_strName);
                    }
                    else
                    {
                        m_SceneUI.ActiveSearchPopup(false);
                        BCommonStringTBL tbl = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        GameUI.ActiveOKPopup(true, tbl.GetString(220361), this, "OnCloseSearchTeamNameError", 40);
                    }
                    m_keyInput = null;
                }
            }
        }
    }

    void OnCloseSearchTeamNameError()
    {
        GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40);
        // Reopens the search popup in the same exhibition mode it had before the error.
        m_SceneUI.ActiveSearchPopup(true, m_SceneUI.m_bSearchPopupExhibition);
    }

    void DeactiveExhibitionPopup()
    {
        m_SceneUI.ActiveExhibitionMatchPopup(false, 0);
    }

    void StartExhibition()
    {
        // 검색한 것은 서버게임 인덱스, 리스트로 넘어온 것은 클라 인덱스
        if (m_ExhibitionGameIndex != -1)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);
            _REQ_BATTLE_ENEMYLINEUP(m_ExhibitionGameIndex);
        }
    }

    void _REQ_BATTLE_ENEMYLINEUP(int GameIndex)
    {
        // Only positive game indexes are sent.
        if (GameIndex > 0)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENEMYLINEUP);
            NETMANAGER.Write.Serialize(GameIndex);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    void ActiveRewardPopup()
    {
        m_SceneUI.ActiveRewardCheckPopup(true);
    }

    void DeActiveRewardPopup()
    {
        m_SceneUI.ActiveRewardCheckPopup(false);
    }

    void ActiveSearchPopup()
    {
        GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40);
        m_SceneUI.ActiveSearchPopup(true, false);
    }

    void ActiveSearchPopup2()
    {
        GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40);
        m_SceneUI.ActiveSearchPopup(true, true);
    }

    void DeActiveSearchPopup()
    {
        m_SceneUI.ActiveSearchPopup(false);
    }

    void OnTextInputKey()
    {
        if (m_keyInput == null)
            m_keyInput = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, true);
        else
        {
            // Any open keyboard is deactivated before a new one is opened, so Update only polls
            // the newest one.
            m_keyInput.active = false;
            m_keyInput = null;
            m_keyInput = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, true);
        }
    }

    void OnSearchButton()
    {
        if (NETMANAGER.Write != null)
        {
            GameUI.ActiveLoadingUI(true, string.Empty);

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_SEARCH_TEAMNAME);
            // Sends the last valid typed name, which is an empty string if none has been entered.
            NETMANAGER.Write.Serialize(m_strName);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    void OnDragToLimit()
    {
        // Requests the page after the last one requested. After the initial page 1, the first drag
        // asks for page 2.
        m_nCurLoadedPage++;
        _REQ_BATTLE_RANKINGLIST(m_nCurLoadedPage);
    }

    void OnDragToLimitMy()
    {
        // Page 0 is the first upward load from ToggleRankList. The first drag moves 0 to 1 and
        // then to 2, and later drags go to 3, 4 and so on.
        if (m_nCurMyRankLoadedPage == 0)
        {
            m_nCurMyRankLoadedPage = 1; // 나의 순위보다 높은 리스트 중 가장 끝 10위권 리스트가 0.
        }

        m_nCurMyRankLoadedPage++;
        _REQ_BATTLE_MYRANKINGLIST(1, m_nCurMyRankLoadedPage);
    }

    void DeActiveRankRewardPopup()
    {
        m_SceneUI.ActiveRewardPopup(false, 0, 0, 0);
    }

    void OnTicketChargeButton()
    {
        // Sets the shop's jump target before pushing the shop scene.
        LEVEL_MANAGER.SetShopJump(3, 3300016);
        LEVEL_MANAGER.PushScene(GameScene.ShopScene);
    }

    void CloseSearchResultPopup()
    {
        m_SceneUI.ActiveSearchResultPopup(false, null, 0, 0, 0, 0, 0);
    }

    void RewardCheckPopup_UpButton()
    {
        m_SceneUI.RewardCheckPopup_UpButton();
    }

    void RewardCheckPopup_DownButton()
    {
        m_SceneUI.RewardCheckPopup_DownButton();
    }

    #endregion
}
