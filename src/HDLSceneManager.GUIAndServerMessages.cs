/*
 * Gathers the scene manager's editor gizmos, its debug tool panel and its network exchange with
 * the server, plus a few UI and stadium callbacks. The request methods each write one packet
 * between SerializeStart and SerializeEnd. Server replies come back through
 * OnReceiveServerMessage, which reads fields in the same fixed order the server writes them.
 * Several requests show the loading UI, and the matching reply handler hides it. The buff request
 * also sets m_bBuffPacketLock, which its reply clears. Mode flags in GlobalData decide which
 * packets are sent and which simulation manager a buff is applied to.
 */
using System;
using UnityEngine;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Draws debug shapes only for subsystems that exist, so each block checks its own reference
    /// before touching it.
    /// </summary>
    void OnDrawGizmos()
    {
        if( m_AIPlayerManager != null )
        {
            m_AIPlayerManager.OnDrawGizmos();
        }

        if (m_LevelManager != null)
        {
            // This first X read is overwritten two lines below; only the Y read feeds the later
            // sum.
            float fHalfXWidth = m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
            float fTopYPos = m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);

            // The X position becomes minus half the zone width and the Y position becomes YWIDTH
            // plus YHEIGHT. With XWIDTH 0.4, YWIDTH 0.5 and YHEIGHT 0.6, the corners are (-0.2,
            // 1.1) and (0.2, 0.6).
            fHalfXWidth = m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * -0.5f;
            fTopYPos = fTopYPos + m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

            Vector2 v2BottomLeftPos = new Vector2(fHalfXWidth, fTopYPos);
            // The right x is the left x plus the full width, so the box is centred on x = 0. Its y
            // comes from YHEIGHT alone, so the box spans between the two y values traced above.
            Vector2 v2BottomRightPos = new Vector2(v2BottomLeftPos.x + m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH),
                                                    m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT));

            Gizmos.color = Color.blue;
            // All four edges and the pitch sphere are drawn at z = -0.05, so they share one plane.
            Gizmos.DrawLine(new Vector3(v2BottomLeftPos.x,  v2BottomLeftPos.y,  -0.05f), new Vector3(v2BottomRightPos.x, v2BottomLeftPos.y, -0.05f)); // bottom
            Gizmos.DrawLine(new Vector3(v2BottomLeftPos.x,  v2BottomLeftPos.y,  -0.05f), new Vector3(v2BottomLeftPos.x,  v2BottomRightPos.y, -0.05f)); // left
            Gizmos.DrawLine(new Vector3(v2BottomLeftPos.x,  v2BottomRightPos.y, -0.05f), new Vector3(v2BottomRightPos.x, v2BottomRightPos.y, -0.05f)); // top
            Gizmos.DrawLine(new Vector3(v2BottomRightPos.x, v2BottomLeftPos.y,  -0.05f), new Vector3(v2BottomRightPos.x, v2BottomRightPos.y, -0.05f)); // right
        }

        if (m_HDLHitScene != null)
        {
            Gizmos.color = Color.red;
            // The position is copied into a local so that only the drawn z changes, not the stored
            // final pitch position.
            Vector3 finalPointPosition = m_HDLHitScene.m_PitchFinalPos;
            finalPointPosition.z = -0.05f;
            Gizmos.DrawSphere(finalPointPosition, 0.01f);

            m_HDLHitScene.OnDrawGizmos();
        }

        if (m_TBCManager != null)
        {
            if (m_TBCManager.m_SimulationManager != null)
            {
                m_TBCManager.m_SimulationManager.OnDrawGizmos();
            }
        }
    }

    public void PlayHDAnmation()
    {
        m_HDLHitScene.PlayHDAnmation();
    }    

    /// <summary>
    /// Schedules the parameterless overload by name through Unity's Invoke after the given seconds.
    /// A delay of zero or less plays at once.
    /// </summary>
    public void PlayHDAnmation(float fInvokeTime)
    {
        if(fInvokeTime > 0.0f)
        {
            Invoke("PlayHDAnmation", fInvokeTime);
        }
        else
        {
            PlayHDAnmation();
        }
    }

    public void OnEnterHomeRunScene()
    {
        m_AIPlayerManager.HomeRunScenePreWork();
    }

    /// <summary>
    /// Immediate-mode debug panel, shown only while m_bPlayerTool is set. Unity can call OnGUI
    /// several times a frame, and GUI.Button returns true only on the call that handles the click.
    /// </summary>
    void OnGUI()
    {
        if(m_bPlayerTool == true)
        {
            // Every button sits in one column at x = 10, 80 by 30 pixels, 40 pixels apart. The
            // last three rows step 50 pixels (490, 540, 590).
            int nWidth = 10;

            // The first three buttons add a runner to first, second and third base.
            if (GUI.Button(new Rect(nWidth, 10, 80, 30), "1루주자"))
            {
                m_AIPlayerManager.TOOLAddRunner(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
            }

            if (GUI.Button(new Rect(nWidth, 50, 80, 30), "2루주자"))
            {
                m_AIPlayerManager.TOOLAddRunner(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
            }

            if (GUI.Button(new Rect(nWidth, 90, 80, 30), "3루주자"))
            {
                m_AIPlayerManager.TOOLAddRunner(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
            }

            if (GUI.Button(new Rect(nWidth, 130, 80, 30), "Out+"))
            {
                IncOutCount();
            }

            if (GUI.Button(new Rect(nWidth, 170, 80, 30), "Out-"))
            {
                DecOutCount();
            }

            if (GUI.Button(new Rect(nWidth, 210, 80, 30), "Strike+"))
            {
                IncStrikeCount();
            }

            if (GUI.Button(new Rect(nWidth, 250, 80, 30), "Strike-"))
            {
                DecStrikeCount();
            }

            if (GUI.Button(new Rect(nWidth, 290, 80, 30), "Ball+"))
            {
                IncBallCount();
            }

            if (GUI.Button(new Rect(nWidth, 330, 80, 30), "Ball-"))
            {
                DecBallCount();
            }

            if (GUI.Button(new Rect(nWidth, 370, 80, 30), "Inning+"))
            {
                IncInningCount();
            }

            if (GUI.Button(new Rect(nWidth, 410, 80, 30), "Inning-"))
            {
                DecInningCount();
            }

            // In each of these toggle pairs, the label shows the current state and both branches
            // call the same toggle. The pair only changes which text is drawn.
            if (m_HDLHitScene.GetAutoHit() == false)
            {
                if (GUI.Button(new Rect(nWidth, 450, 80, 30), "치기(수동)"))
                {
                    m_HDLHitScene.TOOLToggleAutoHit();
                }
            }
            else
            {
                if (GUI.Button(new Rect(nWidth, 450, 80, 30), "치기(자동)"))
                {
                    m_HDLHitScene.TOOLToggleAutoHit();
                }
            }

            if (m_HDLHitScene.GetStrikeHit() == false)
            {
                if (GUI.Button(new Rect(nWidth, 490, 80, 30), "던지기(AI)"))
                {
                    m_HDLHitScene.TOOLToggleStrikeHit();
                }
            }
            else
            {
                if (GUI.Button(new Rect(nWidth, 490, 80, 30), "던지기(중간)"))
                {
                    m_HDLHitScene.TOOLToggleStrikeHit();
                }
            }

            if (m_HDLHitScene.GetAutoHomeRun() == false)
            {
                if (GUI.Button(new Rect(nWidth, 540, 80, 30), "홈런(수동)"))
                {
                    // This button flips auto-hit as well as auto-home-run, so pressing it also
                    // changes the state the auto-hit button above reports.
                    m_HDLHitScene.TOOLToggleAutoHit();
                    m_HDLHitScene.TOOLToggleAutoHomeRun();
                }
            }
            else
            {
                if (GUI.Button(new Rect(nWidth, 540, 80, 30), "홈런(자동)"))
                {
                    m_HDLHitScene.TOOLToggleAutoHit();
                    m_HDLHitScene.TOOLToggleAutoHomeRun();
                }
            }

            if (m_HDLHitScene.GetAICodeHit() == false)
            {
                if (GUI.Button(new Rect(nWidth, 590, 80, 30), "AI히트"))
                {
                    m_HDLHitScene.TOOLToggleAICodeHit();
                }
            }
            else
            {
                if (GUI.Button(new Rect(nWidth, 590, 80, 30), "AI코드히트"))
                {
                    m_HDLHitScene.TOOLToggleAICodeHit();
                }
            }
        }
    }
    
    /// <summary>
    /// Sends a one-byte buff purchase request. The lock and loading UI set here stay on until the
    /// A_GAME_BUFF reply clears them, whatever state that reply carries.
    /// </summary>
    void _REQ_GAME_BUFF( byte btBuffUID )
    {
        m_bBuffPacketLock.Active = true;

        GameUI.ActiveLoadingUI( true );

        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_GAME_BUFF );

        NETMANAGER.Write.Serialize( btBuffUID );

        NETMANAGER.Write.SerializeEnd();
    }
    
    // INetwork override functions.
    public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
    {
        // Each case reads its payload with sequential NETMANAGER.Read calls. Their count, types
        // and order must match the server's layout exactly, or every later field is misread.
        switch (pType)
        {
        case PROTOCAL_TYPE.A_BATTLE_ENTER_GAME:
            {
                // The loading UI is hidden before the result byte is read, so a failure reply also
                // leaves it hidden; nothing more is read on failure.
                GameUI.ActiveLoadingUI(false);

                byte ucType = NETMANAGER.Read.ReadByte();

                if ( ucType == (byte)NETWORK_MESG_TYPE.NMT_SUCCESS )
                {
                    m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
                    GlobalUIManager.Instance.RefreshPointAndCash();

                    // A success reply carries two Int32 values in order: the current point total,
                    // then the point cost of the next entry.
                    GlobalData.g_BattleNextEnterPoint = NETMANAGER.Read.ReadInt32();
                    m_TBCManager.m_SceneUI.UpdateNextEnterPoint();

                    GameObject obj = GameObject.Find("TBCPauseButton");

                    // The pause button is re-enabled only if it exists and is disabled. Only in
                    // that case is the normal-speed radio button switched on.
                    if (obj && obj.GetComponent<UIButton>().controlIsEnabled == false)
                    {
                        obj.GetComponent<UIButton>().controlIsEnabled = true;

                        obj = GameObject.Find("TBCNormalButton");

                        if (obj)
                        {
                            UIRadioBtn btn = obj.GetComponent<UIRadioBtn>();
                            btn.Value = true;
                        }
                    }


                    TBCToPlay();
                }

                break;
            }

        case PROTOCAL_TYPE.A_GAME_BUFF:
            {
                // All four fields are read before the state is checked, so the packet is consumed
                // in full on success and failure alike.
                byte btState        = NETMANAGER.Read.ReadByte();
                byte btBuffUID      = NETMANAGER.Read.ReadByte();
                int  nCash          = NETMANAGER.Read.ReadInt32();
                int  nUpgradePoint  = NETMANAGER.Read.ReadInt32();

                if (btState == (byte)NETWORK_MESG_TYPE.NMT_SUCCESS)
                {
                    m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCash  = nCash;
                    m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint = nUpgradePoint;

                    BGameBuffTBL pGameBuffTBL = (BGameBuffTBL)m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_GAME_BUFF_TBL);

                    BGameBuff pGameBuff = null;

                    eBUFF_TYPE eType = (eBUFF_TYPE)btBuffUID;

                    AISimulationManager pSimulationManager = null;

                    // League mode is checked first, so it wins if the network-battle flag is also
                    // set. The plain AI simulation manager is the fallback.
                    if (GlobalData.g_bLeagueMode)
                    {
                        pSimulationManager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
                    }
                    else if (GlobalData.g_bNetworkBattleMode)
                    {
                        pSimulationManager = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
                    }
                    else
                    {
                        pSimulationManager = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
                    }

                    // The buff is applied only when the table has an entry for the UID; otherwise
                    // the cash and points above are still stored. The current inning is copied in
                    // first, then the players, AI stats and buff buttons are refreshed and the
                    // game data is saved.
                    if (pGameBuffTBL.FindFromTBL((uint)eType, out pGameBuff))
                    {
                        pSimulationManager.m_Inning = m_Inning;
                        pSimulationManager.SetMyTeamBuffValue(eType, pGameBuff.m_ValueType, pGameBuff.m_Value);

                        m_Minimap.UpdatePlayerInfo();
                        m_HDLHitScene.SetPlayerInfo();

                        m_AIPlayerManager.UpdateTeamCalcAIStat();

                        UpgradeBuffButtonState();

                        SaveOnGameData();
                    }
                }
                else if (btState == 1)
                {
                    BCommonStringTBL pCommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                    string szMessageBox = string.Format(pCommonStringTBL.GetString(220548u),
                                                        m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCash);

                    GameUI.ActiveOKCancelPopup(true, string.Empty, szMessageBox, this, "OpenStarChargePopup");
                    SetUICameraLayerMask(GAME_UI_LAYER.eGUL_EMPTY);
                }

                // Runs for every state, including values other than success and 1, so the lock and
                // loading UI set by _REQ_GAME_BUFF are always released here.
                m_bBuffPacketLock.Active = false;

                GameUI.ActiveLoadingUI(false);
                break;
            }

        case PROTOCAL_TYPE.A_GAME_END:
            {
                byte ucType = NETMANAGER.Read.ReadByte();

                if (ucType == (byte)NETWORK_MESG_TYPE.NMT_SUCCESS)
                {
                    byte ucCount;
                    int nCardUID;
                    byte ucLevel;
                    byte ucGrade;
                    float fRemainStamina;

                    // Four card lists follow, each starting with a count byte. The first two hold
                    // an Int32, two bytes and a float per entry; the last two hold only the Int32
                    // and two bytes. Each list must be read through so the two Int32 point fields
                    // after it are read from the right position.
                    ucCount = NETMANAGER.Read.ReadByte();
                    for( int i=0; i<ucCount; ++i )
                    {
                        nCardUID        = NETMANAGER.Read.ReadInt32();
                        ucLevel         = NETMANAGER.Read.ReadByte();
                        ucGrade         = NETMANAGER.Read.ReadByte();
                        fRemainStamina  = NETMANAGER.Read.ReadFloat();
                    }

                    ucCount = NETMANAGER.Read.ReadByte();
                    for( int i=0; i<ucCount; ++i )
                    {
                        nCardUID        = NETMANAGER.Read.ReadInt32();
                        ucLevel         = NETMANAGER.Read.ReadByte();
                        ucGrade         = NETMANAGER.Read.ReadByte();
                        fRemainStamina  = NETMANAGER.Read.ReadFloat();
                    }

                    ucCount = NETMANAGER.Read.ReadByte();
                    for( int i=0; i<ucCount; ++i )
                    {
                        nCardUID        = NETMANAGER.Read.ReadInt32();
                        ucLevel         = NETMANAGER.Read.ReadByte();
                        ucGrade         = NETMANAGER.Read.ReadByte();
                    }

                    ucCount = NETMANAGER.Read.ReadByte();
                    for( int i=0; i<ucCount; ++i )
                    {
                        nCardUID        = NETMANAGER.Read.ReadInt32();
                        ucLevel         = NETMANAGER.Read.ReadByte();
                        ucGrade         = NETMANAGER.Read.ReadByte();
                    }

                    // The stored point total becomes the entrance points plus the reward points.
                    // For example, 100 and 50 give 150.
                    int nEntrancePoint      = NETMANAGER.Read.ReadInt32();
                    int nRewardPoint        = NETMANAGER.Read.ReadInt32();
                    m_LevelManager.UpdateGamePoint( nEntrancePoint + nRewardPoint );
                    GlobalUIManager.Instance.RefreshPointAndCash();
                }
                else
                {
                    Debug.LogError( "Network: A_GAME_END Error = " + ucType );
                }
                break;
            }

        case PROTOCAL_TYPE.A_GAME_ENTRANCE:
            {
                GameUI.ActiveLoadingUI(false);

                byte ucType = NETMANAGER.Read.ReadByte();

                // The success reply carries the UID of the entry item the server consumed; one
                // unit of it is removed from the local item data.
                if( ucType == (byte)NETWORK_MESG_TYPE.NMT_SUCCESS )
                {
                    int nItemUID = NETMANAGER.Read.ReadInt32();

                    bool bLocalDelete = false;

                    m_LevelManager.m_MyItemManager.DecreaseItemData((uint)nItemUID, 1, out bLocalDelete);

                    // Marks the chance play as cancelled before switching into play mode and
                    // hiding the chance alarm button. It then logs the two mission records with
                    // arguments 0/false and 1/true.
                    m_TBCManager.m_SimulationManager.m_ChancePlayCancel = true;

                    TBCToPlay();

                    m_TBCManager.ShowChanceAlarmButton(false);

                    m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_PLAY_TO_AIPLAY, 0, false);
                    m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_AIPLAY_TO_PLAY, 1, true);
                }
                else
                {
                    Debug.LogError( "Network: A_GAME_ENTRANCE Error = " + ucType );
                }
                break;
            }
        }
    }

    public void OnConnectServer(){}
    public void OnDisconnectServer(){}
    // INetwork override functions.
    
    void _NOTIFY_GAME_SCENE()
    {
        // Does nothing while no writer exists. Otherwise it sends N_GAME_SCENE with byte 8 in
        // network battle mode and 4 in every other mode.
        if( NETMANAGER.Write != null )
        {
            if ( GlobalData.g_bNetworkBattleMode )
            {
                NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
                NETMANAGER.Write.Serialize((byte)8);
                NETMANAGER.Write.SerializeEnd();
            }
            else
            {
                NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
                NETMANAGER.Write.Serialize((byte)4);
                NETMANAGER.Write.SerializeEnd();
            }  
        }
    }

    void _NOTIFY_GAME_RESULT()
    {
        // Sent only outside league mode.
        if( !GlobalData.g_bLeagueMode )
        {
            // The team rate average is truncated to Int32, then mapped to a byte by
            // Utility.GetTeamRate.
            Int32 nStadiumRateTemp = (Int32)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg();
            byte ucStadiumRate = (byte)Utility.GetTeamRate(nStadiumRateTemp);

            NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_RESULT );
            // Packet layout: the match UID of MatchInfo[0], four zero bytes, then the inning,
            // stadium rate and home and away points as single bytes. The casts keep only the low 8
            // bits, so a value of 300 would be sent as 44.
            NETMANAGER.Write.Serialize( m_LevelManager.m_GameDataStorage.m_LocalGameData.m_MatchInfo[0].nMatchUID );
            NETMANAGER.Write.Serialize( (byte)0 );
            NETMANAGER.Write.Serialize( (byte)0 );
            NETMANAGER.Write.Serialize( (byte)0 );
            NETMANAGER.Write.Serialize( (byte)0 );
            NETMANAGER.Write.Serialize( (byte)m_Inning );
            NETMANAGER.Write.Serialize( ucStadiumRate );
            NETMANAGER.Write.Serialize( (byte)m_HomeTeamPoint );
            NETMANAGER.Write.Serialize( (byte)m_AwayTeamPoint );
            NETMANAGER.Write.SerializeEnd();
        }
    }

    /// <summary>
    /// Requests entry with the given item for the match in MatchInfo[1], not [0] as the result and
    /// end messages use. The A_GAME_ENTRANCE reply hides the loading UI shown here.
    /// </summary>
    void _REQ_GAME_ENTRANCE(uint uiEntranceItemUID)
    {
        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_ENTRANCE);
        NETMANAGER.Write.Serialize(m_LevelManager.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID);
        // The unsigned UID is written as Int32, so values above int.MaxValue go out as negative
        // numbers.
        NETMANAGER.Write.Serialize((Int32)uiEntranceItemUID);
        NETMANAGER.Write.SerializeEnd();
    }

    void _RET_GAME_END()
    {
        // Like the result notice, skipped in league mode; the A_GAME_END reply updates the point
        // total.
        if( !GlobalData.g_bLeagueMode )
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_END);
            NETMANAGER.Write.Serialize(m_LevelManager.m_GameDataStorage.m_LocalGameData.m_MatchInfo[0].nMatchUID);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    public void _NOTIFY_GAME_PITCHER_THROW( uint uiCardUID, float fStamina )
    {
        // Unlike the result and end messages, this notice is sent only in league mode.
        if( GlobalData.g_bLeagueMode )
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_PITCHER_THROW);
            NETMANAGER.Write.Serialize((Int32)uiCardUID);
            // Stamina is sent as a byte, dropping the fraction, so 73.9 is sent as 73.
            NETMANAGER.Write.Serialize((byte)fStamina);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    /// <summary>
    /// Shows the hit group and hit gauge at once, then adds the pitch-zone ball 0.4 seconds later
    /// through Invoke by method name.
    /// </summary>
    void BallResult_Batter()
    {
        m_HDLHitScene.m_SceneUI.SetActiveHitGroup(true);
        m_HDLHitScene.m_SceneUI.OnOffHitGauge(true, m_HDLHitScene.m_SceneState.isHit);

        Invoke("AddPitchingZone_Batter", 0.4f);
    }

    void AddPitchingZone_Batter()
    {
        m_HDLHitScene.m_SceneUI.AddPitchZoneBall(true);
    }

    void BallResult()
    {
        m_HDLHitScene.m_SceneUI.OnOffPitchBallResult(true);
    }

    void OnPlayAutoContactButton()
    {
        // The button's state becomes the scene field and the stored config value, and the config
        // is written out, so the setting persists.
        m_autoTracking = m_HDLHitScene.m_SceneUI.GetPlayAutoContactButton();
        GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking = m_autoTracking;
        GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();

        m_HDLHitScene.m_SceneUI.SetAutoContactNoticeActive(m_autoTracking);
    }

    void OnConfigurationButton()
    {
        // Config data is applied before the camera mask is switched to the config layer and the
        // configuration group is shown.
        ApplyConfigData();
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_CONFIG);
        m_GameMenuUI.ShowConfigurationGroupGroup(true);
    }

    public void ShowStickGroup(bool bShow)
    {
        m_HDLHitScene.m_SceneUI.ShowStickGroup(bShow);
    }

    public void DeactivePowder()
    {
        m_Powder.SetActive(false);
    }

    public void DeactivePowder2()
    {
        m_Powder2.SetActive(false);
    }

    void SetStadiumAD()
    {
        // The ad entry is looked up by "stadium" plus the ground file name.
        BStadiumAdTBL pStadiumAdTBL = (BStadiumAdTBL)m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_STADIUM_AD_TBL);

        BStadiumAd pStadiumAd;

        pStadiumAdTBL.FindFromTBL("stadium" + GlobalData.g_groundFileName, out pStadiumAd);

        // Seven ad slots are processed, and a slot whose object name is "0" is skipped. Objects
        // not found in the scene are also skipped.
        for (int i = 0; i < 7; ++i)
        {
            if(pStadiumAd.m_ObjectName[i] == "0")
                continue;

            GameObject pObject = GameObject.Find(pStadiumAd.m_ObjectName[i]);

            if (pObject != null)
            {
                // On multi-material objects, only materials whose name contains the slot's
                // material name get the texture. Single-material objects have their one material
                // set directly.
                if(pObject.GetComponent<MeshRenderer>().materials.Length > 1)
                {
                    for (int j = 0; j < pObject.GetComponent<MeshRenderer>().materials.Length; ++j)
                    {
                        if(pObject.GetComponent<MeshRenderer>().materials[j].name.Contains(pStadiumAd.m_MaterialName[i]))
                        {
                                // The bundle and asset path are built from the ground file name.
                                // For ground "01" the bundle is
                                // "AssetBundle_stadium01_fence_texture" and the path is
                                // "Stadium/stadium01_fence_texture/" plus the slot's texture name.
                                pObject.GetComponent<MeshRenderer>().materials[j].SetTexture("_MainTex",
                                    AssetBundleManager.LoadAssetBundleData("AssetBundle_stadium" + GlobalData.g_groundFileName + "_fence_texture", "Stadium/stadium" + GlobalData.g_groundFileName + "_fence_texture/" + pStadiumAd.m_TextureName[i]) as Texture);
                        }
                    }
                }
                else
                {
                    pObject.GetComponent<MeshRenderer>().material.SetTexture("_MainTex",
                        AssetBundleManager.LoadAssetBundleData("AssetBundle_stadium" + GlobalData.g_groundFileName + "_fence_texture", "Stadium/stadium" + GlobalData.g_groundFileName + "_fence_texture/" + pStadiumAd.m_TextureName[i]) as Texture);
                }
            }
        }
    }
}
