/*
 * Runs the network battle mode scene. On Start it finds the level and net managers, registers
 * itself as the net manager's INetwork, counts battle tickets and requests the player's battle
 * info behind a loading screen. Server replies reach OnReceiveServerMessage, which reads each
 * packet's fields in a fixed order and fills the scene UI, GlobalData and the parallel row lists.
 * Button handlers turn a selected row index into an enemy lineup request. bMatchStart and the
 * revenge flag decide whether the lineup reply starts a match or only shows a lineup popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class Network_BattleModeSceneManager : MonoBehaviourExtend ,INetwork
{
	private Network_BattleModeSceneUI	m_SceneUI;

	/// <summary>
	/// Guards Initialize so its setup and server requests run once, even if it is called again.
	/// </summary>
	private bool						m_bInitialize = false;

	private s_LevelManager				LEVEL_MANAGER;
	private s_NetManager				NETMANAGER;

	/// <summary>
	/// Next-match opponent, filled from A_BATTLE_MYINFO or A_BATTLE_ENEMYSEARCH and copied into the
	/// other-team data when a non-revenge match starts.
	/// </summary>
	private uint						m_NextteamUID;
	private string						m_NextTeamName;
	/// <summary>
	/// When true, the next A_BATTLE_ENEMYLINEUP reply pushes the match scene; when false, the reply
	/// only opens a lineup popup.
	/// </summary>
	private bool						bMatchStart		=	false;

	/// <summary>
	/// Battle ticket count, read once in Initialize; OnStartButton and RevengeMatchOK refuse to
	/// start a match while it is zero or less.
	/// </summary>
	private int							m_nItemCount	=	0;

	private uint						m_RevengeteamUID;
	private string						m_RevengeTeamName;
	/// <summary>
	/// Chooses the revenge variant of the lineup popup, which also shows m_RevengeTeamName.
	/// </summary>
	private bool						m_bRevengeTeamLineup = false;

	/// <summary>
	/// Four parallel lists appended together per row of the A_BATTLE_MYINFO reply, so index i in
	/// each describes the same UI row and the UI's last-click index can be used on all four.
	/// </summary>
	List<int>							m_ListGameIndex = new List<int>();
	List<string>						m_ListTeamName = new List<string>();
	List<uint>							m_ListTeamUID = new List<uint>();
	List<int>							m_ListMatchUID = new List<int>();

	/// <summary>
	/// -1 means no row is selected; the list buttons do nothing then.
	/// </summary>
	private int							m_LastClick = -1;

	private int							m_RevengeGameIndex	= -1;
	private int							m_RevengeMatchUID	= -1;

	/// <summary>
	/// Makes the history list load from the server only the first time it is opened.
	/// </summary>
	private bool						m_bHistoryLoaded	= false;
	
	
	/// <summary>
	/// Parallel per-row lists for the history reply, indexed the same way as the history UI list.
	/// </summary>
	List<int>							m_ListGameIndex_History = new List<int>();
	List<string>						m_ListTeamName_History = new List<string>();


	void Start()
	{
		Initialize();
	}
	
	public override int GetClassType() {return 41;	}
	
	void Initialize()
	{
		//------------------------------------
		if (m_bInitialize) return;
		// Set before any work, so a second call returns at once.
		m_bInitialize = true;
		//------------------------------------
		m_ListGameIndex.Clear();
		m_ListTeamName.Clear();
		m_ListTeamUID.Clear();
		m_ListMatchUID.Clear();
		
		m_ListGameIndex_History.Clear();
		m_ListTeamName_History.Clear();

		// Managers are looked up by scene object name; if a name is missing, the matching field
		// stays unset.
		GameObject levelManager = GameObject.Find("LevelManager");
		
		if (levelManager)
		{
			LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();
		}
		
		GameObject NetManager = GameObject.Find("NetManager");
		
		if (NetManager)
		{
			NETMANAGER = NetManager.GetComponent<s_NetManager>();
			// Registers this instance with the net manager as its INetwork.
			NETMANAGER.SetInterface(this);
		}
		
		// Sent before the battle info request at the end of this method.
		_NOTIFY_GAME_SCENE();
		
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);
		//------------------------------------	

		m_SceneUI = new Network_BattleModeSceneUI();
		m_SceneUI.Initialize();

		if (GlobalUIManager.Instance != null)
		{
			GlobalUIManager.Instance.SceneChangeSetting();
		}

		//------------------------------------
		GlobalData.g_bLeagueMode		= false;
		GlobalData.g_bNetworkExhibition = false;
		// Only the battle mode flag is left on, so other scenes that read these flags see battle
		// mode.
		GlobalData.g_bNetworkBattleMode = true;

		BItemTBL itemTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

		uint dwID;
		// Counts owned items in the battle ticket effect category, using the item table for the
		// lookup.
		m_nItemCount =	LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTLE_TICKET, itemTBL, out dwID);		

		m_SceneUI.SetBattleTicketCount(m_nItemCount);

		// This loading screen stays up until a reply hides it: the MYINFO reply when it already
		// has an opponent, or the ENEMYSEARCH reply.
		GameUI.ActiveLoadingUI(true, string.Empty);

		_REQ_BATTLE_MYINFO();

		// Starts in normal mode; only RevengeMatchOK sets this to 1.
		GlobalData.g_bBattleMode_Revenge = 0;

		//로컬의 진출팀 선수카드 데이터를 날린다. 
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
		//------------------------------------
	}

	//----------------------------------------------------
	void _NOTIFY_GAME_SCENE()
	{
		// Each request is framed by SerializeStart and SerializeEnd and is skipped when there is
		// no writer.
		if (NETMANAGER.Write != null)
		{
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
			NETMANAGER.Write.Serialize((byte)8);
			NETMANAGER.Write.SerializeEnd();
		}
	}

	void	_REQ_BATTLE_MYINFO()
	{
		if (NETMANAGER.Write != null)
		{
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_MYINFO);
			// The request body is just the team's m_usBattleModeLastSeason value.
			NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason);
			NETMANAGER.Write.SerializeEnd();
		}
	}

    void _REQ_BATTLE_ENEMYSEARCH()
    {
        if (NETMANAGER.Write != null)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENEMYSEARCH);
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason);
            NETMANAGER.Write.SerializeEnd();
        }  
    }

	void _REQ_BATTLE_HISTORY()
	{
        if (NETMANAGER.Write != null)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_HISTORY);
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason);
            NETMANAGER.Write.SerializeEnd();
        }
	}

	//Interface - start
	public override void RJoystickOnPress(RJoyStick stick) {}
	public override void RJoyStickOnRelease(RJoyStick stick) {}
	public override void RJoyStickOnChange(RJoyStick stick) {}
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {}
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {}	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {}

	public bool OnBackButton()	{	return true;	}

	public void OnConnectServer() {}
	public void OnDisconnectServer() {}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch (pType)
		{
			case PROTOCAL_TYPE.E_BATTLE_BREAK_WINNING :
				{
					byte bResult	= NETMANAGER.Read.ReadByte();

					// Shows an OK popup with common string 220926.
					GameUI.ActiveOKPopup(true, 220926, null, string.Empty, 40);
				}
        	break;
			case PROTOCAL_TYPE.A_BATTLE_HISTORY :
				{
					// History reply: a count byte, then per entry an int32 game index, two uint16
					// values, result byte, team ID byte, team name and home flag byte; reads must
					// follow this order or every later field shifts.
					byte NumCount = NETMANAGER.Read.ReadByte();
					
					for(int i = 0 ; i < NumCount ; ++i)
					{
		                int gameIndex = NETMANAGER.Read.ReadInt32();
		                
   						ushort stirke1 = NETMANAGER.Read.ReadUInt16();
		                ushort strike2 = NETMANAGER.Read.ReadUInt16();
		                
		                
			    		byte result = NETMANAGER.Read.ReadByte();

			       		byte teamID = NETMANAGER.Read.ReadByte();

			        	string teamName = NETMANAGER.Read.ReadString();

			        	byte HomeGround = NETMANAGER.Read.ReadByte();

						//List에 넣어준다.
						m_SceneUI.InsertElement_History(teamName, result, teamID, stirke1, strike2, this, HomeGround == 1 ? true : false, i % 2 == 0  ?  false : true);
						// Inserting at Count appends, so history row i stays aligned with UI row
						// i.
						m_ListGameIndex_History.Insert(m_ListGameIndex_History.Count, gameIndex);
						m_ListTeamName_History.Insert(m_ListTeamName_History.Count, teamName);
					}
					
					// Hides the loading screen that OnHistoryListButton showed, then starts
					// tutorial 20.
					GameUI.ActiveLoadingUI(false, string.Empty);
					
					GlobalData.GetTutorialManager().ClearSavedTutorial();
					GlobalData.GetTutorialManager().ActiveTutorial(20, false);
				}
			break;
			case PROTOCAL_TYPE.A_BATTLE_ENEMYLINEUP :
				{
					BPlayerCardTBL tbl = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
					
					// The other-team card manager is cleared and reset before the new lineup is
					// loaded into it.
					LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.Clear();
					LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.InitPlayerCard();
					
			        byte NumCount = NETMANAGER.Read.ReadByte();
					// A lineup must have exactly 26 cards; otherwise an error popup is shown and
					// the rest of the packet is left unread.
					if(NumCount != 26)
					{
						GameUI.ActiveLoadingUI(false, string.Empty);
						GameUI.ActiveOKPopup(true, "Line up Error", null, string.Empty, 40);	
						// 라인업 카드 배치가 정상적이지 않으면 뭐 어찌할 도리가 없다.......
						return ;
					}

			        for (int i = 0; i < NumCount; ++i)
			        {
			            byte playerCardUID = NETMANAGER.Read.ReadByte();

			            int id = NETMANAGER.Read.ReadInt32();

			            byte level = NETMANAGER.Read.ReadByte();

			            byte battingPosition = NETMANAGER.Read.ReadByte();

			            byte defensePosition = NETMANAGER.Read.ReadByte();
			            
			            byte Awaken	=	NETMANAGER.Read.ReadByte();
			           
						// Ability levels indexed by ability type; types with no entry in the
						// packet keep level 0.
						int[] abilityRand	= new int[10];
						
						for(int j = 0; j < 10; j++)
						{
							abilityRand[j] =0;
						}
						
			            byte nAbilityCork = NETMANAGER.Read.ReadByte();

						for(byte iAbi = 0 ; iAbi <	nAbilityCork ; ++ iAbi)
						{
							byte nAbilityType	= NETMANAGER.Read.ReadByte();

							byte nAbilityLevel	= NETMANAGER.Read.ReadByte();
							
							abilityRand[nAbilityType]	=	nAbilityLevel;
						}

						BPlayerCard cardTBL = null;
						uint playerUID = 0;
						
						// Cards whose id is not in the player card table are not created, but
						// their fields were already read, so the stream stays aligned.
						if(tbl.FindFromTBL( (uint)id, out cardTBL))
						{
							playerUID = (uint)cardTBL.m_PlayerUID;
							
							uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
						
							BPlayerCardBaseInfo baseInfo	=	new BPlayerCardBaseInfo();
							baseInfo.initialize((uint)id);
							
							// Random.Range with int bounds excludes the maximum, so this is 0 to
							// 4.
							byte response = (byte)Random.Range(0, 5);
							
							LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.CreateCard(playerCardUID, 0, id, level, battingPosition, response, Awaken, defensePosition,0.0f, (byte)baseInfo.GetCommonStrength(),playerUID, teamUID, abilityRand);
						}
					
						abilityRand = null;    
		        	}
			        
		        	// 라인업 읽어줌
		        	int	nLineupIndex	=	NETMANAGER.Read.ReadInt32();
		        	// Loading is ended and empty lineup slots are built before a deck is applied
		        	// on top.
		        	LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.EndLoaded();
		        	LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.MakeEmptySlotLineUp();
		        	
					if(nLineupIndex > 0)
					{
					       
					    LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager, nLineupIndex, false);
					}
					
					if (bMatchStart)
					{
						// 0 uses the next-match opponent and 1 the revenge selection; any other
						// value leaves the other-team UID and name unchanged.
						if(GlobalData.g_bBattleMode_Revenge == 0)
						{
                            LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID = m_NextteamUID;
                            LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamName = m_NextTeamName;
						}
						else if(GlobalData.g_bBattleMode_Revenge == 1)
						{
                            LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID = m_RevengeteamUID;
                            LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamName = m_RevengeTeamName;
						}

                        // Computed after the opponent UID and name are set.
                        LEVEL_MANAGER.m_GameDataStorage.CalcNetworkOtherTeamRate();

						LEVEL_MANAGER.PushScene(GameScene.OtherTeamSelectScene, false);
					}
					else
					{
						uint p1 = 0;
						uint p2 = 0;
						uint p3 = 0;
						uint p4 = 0;
						uint p5 = 0;
						uint p6 = 0;
						uint p7 = 0;
						uint p8 = 0;
						uint p9 = 0;
						
						// Scans the 9 equipped batters and stores each card ID by defense
						// position. Positions 0 and 2 to 9 fill p1 to p9; any other position is
						// skipped and its variable stays 0. Example: a batter at position 4 fills
						// p4.
						for (int i = 0; i < 9; ++i)
				        {
				            PlayerCard card = LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);

				            switch (card.GetDefensePosition())
				            {
				                case 0:
				                    p1 = card.GetCardID();
				                    break;
				                case 2:
				                    p2 = card.GetCardID();
				                    break;
				                case 3:
				                    p3 = card.GetCardID();
				                    break;
				                case 4:
				                    p4 = card.GetCardID();
				                    break;
				                case 5:
				                    p5 = card.GetCardID();
				                    break;
				                case 6:
				                    p6 = card.GetCardID();
				                    break;
				                case 7:
				                    p7 = card.GetCardID();
				                    break;
				                case 8:
				                    p8 = card.GetCardID();
				                    break;
				                case 9:
				                    p9 = card.GetCardID();
				                    break;
				            }
				        }

						BCommonStringTBL tbl_commonstring = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;	
						// Default lineup name, used when the lineup index is 0.
						string lineupname = tbl_commonstring.GetString(220941);
						
						// A nonzero index replaces the default name with the deck's name from the
						// team deck table.
						if(nLineupIndex != 0)
						{
							BTeamDeckTBL tbl_teamdeck = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;	
							BTeamDeckData TeamDeckData = tbl_teamdeck.GetTeamDeckData(nLineupIndex);

							lineupname	=	TeamDeckData.DeckName;
						}
						
		        		// Set by the list lineup buttons and cleared by ActvieNextMatchPopup.
		        		if(m_bRevengeTeamLineup)
						{
							m_SceneUI.ActiveLineUpPopup_Revenge(lineupname, m_RevengeTeamName, p1, p2, p3, p4, p5, p6, p7, p8, p9);
						}	
						else
						{
							m_SceneUI.ActiveLineUpPopup(lineupname, p1, p2, p3, p4, p5, p6, p7, p8, p9);
						}
						
						GameUI.ActiveLoadingUI(false, string.Empty);
					}
					
				}
			break;
			case PROTOCAL_TYPE.A_BATTLE_MYINFO :
				{
					// MYINFO reply begins with five int32 record counts, then the season, reward,
					// ranking, point and match-count fields in this order.
					int nWin = NETMANAGER.Read.ReadInt32();
				int nLose = NETMANAGER.Read.ReadInt32();
				int nDraw = NETMANAGER.Read.ReadInt32();
				int nWinning = NETMANAGER.Read.ReadInt32();
				int nLosing = NETMANAGER.Read.ReadInt32();
				
				ushort usRecentGames = NETMANAGER.Read.ReadUInt16();

				int nSeasonRecord = NETMANAGER.Read.ReadInt32();
				
				ushort usSeasonReward = NETMANAGER.Read.ReadUInt16();

				int nHighestRecord = NETMANAGER.Read.ReadInt32();

				int iRanking = NETMANAGER.Read.ReadInt32();

				ushort usPoint = NETMANAGER.Read.ReadUInt16();

				int MatchCount	= NETMANAGER.Read.ReadInt32();

				//내 정보 넣어넣어.
				GlobalData.g_MyInfoSet	=	true;
				GlobalData.g_MyMatchCount	=	(uint)MatchCount;
				GlobalData.g_MyRanking	=	(uint)iRanking;
				GlobalData.g_MyWin	=	(uint)nWin;
				GlobalData.g_MyLose	=	(uint)nLose;
				GlobalData.g_MyDraw	=	(uint)nDraw;

                m_SceneUI.SetMyInfo(nWin, nLose, nDraw, nWinning, nLosing, usRecentGames, nSeasonRecord, usSeasonReward, nHighestRecord, iRanking, usPoint, MatchCount);
                
                byte NumCount = NETMANAGER.Read.ReadByte();

                for (int i = 0; i < NumCount; ++i)
                {
                    byte level = NETMANAGER.Read.ReadByte();

                    byte teamID = NETMANAGER.Read.ReadByte();

                    int gameIndex = NETMANAGER.Read.ReadInt32();

                    int matchUID = NETMANAGER.Read.ReadInt32();
                    string teamName = NETMANAGER.Read.ReadString();

                    // Same alternating last argument as the history rows.
                    m_SceneUI.InsertElement(teamName, teamID, level, this, i % 2 == 0  ?  false : true);
                    m_ListGameIndex.Insert(m_ListGameIndex.Count, gameIndex);
                    m_ListTeamName.Insert(m_ListTeamName.Count, teamName);
                    // The team UID is built from the team ID byte in the player base group.
                    m_ListTeamUID.Insert(m_ListTeamUID.Count, Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)teamID));
                    m_ListMatchUID.Insert(m_ListMatchUID.Count, matchUID);
                }
                
                // A next-match block always follows the rows; a match UID of 0 means no opponent
                // is assigned yet.
                byte isNextMatching = NETMANAGER.Read.ReadByte();

                byte teamID2 = NETMANAGER.Read.ReadByte();

                int gameIndex2 = NETMANAGER.Read.ReadInt32();

                int matchUID2 = NETMANAGER.Read.ReadInt32();

                string teamName2 = NETMANAGER.Read.ReadString();

                if (matchUID2 == 0)
                {
                    // The loading screen stays up until the ENEMYSEARCH reply arrives.
                    _REQ_BATTLE_ENEMYSEARCH();
                }
                else
                {
                    GlobalData.g_BattleEnemyGameIndex = gameIndex2;
                    GlobalData.g_BattleMatchUID = matchUID2;
                    m_NextteamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)teamID2);
                    m_NextTeamName = teamName2;

                    m_SceneUI.SetNextMatchOpponent(teamName2, teamID2, isNextMatching);

                    GameUI.ActiveLoadingUI(false, string.Empty);

                    GlobalData.GetTutorialManager().ActiveTutorial(19, false);
                }
                // Home ground follows match count parity: 4 gives true, 5 gives false.
                GlobalData.g_bMyHomeGround = (MatchCount % 2) == 0 ? true : false;
				}
			break;
            case PROTOCAL_TYPE.A_BATTLE_ENEMYSEARCH:
                {
                    byte isNextMatching = NETMANAGER.Read.ReadByte();

                    // Opponent fields follow only when the flag is 0; for any other value nothing
                    // more is read and the loading screen stays up.
                    if (isNextMatching == 0)
                    {
                        byte level2 = NETMANAGER.Read.ReadByte();

                        byte teamID2 = NETMANAGER.Read.ReadByte();

                        int gameIndex2 = NETMANAGER.Read.ReadInt32();

                        int matchUID2 = NETMANAGER.Read.ReadInt32();

                        string teamName2 = NETMANAGER.Read.ReadString();

                        GlobalData.g_BattleEnemyGameIndex = gameIndex2;
                        GlobalData.g_BattleMatchUID = matchUID2;
                        m_NextteamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)teamID2);
                        m_NextTeamName = teamName2;

                        m_SceneUI.SetNextMatchOpponent(teamName2, teamID2, level2);

                        GameUI.ActiveLoadingUI(false, string.Empty);

                        GlobalData.GetTutorialManager().ActiveTutorial(19, false);
                    }
                }
                break;
		}
	}

	void OnGUI()
	{
		Utility.OnGUI();
	}
	//Interface - end

	
	void OnStartButton()
	{
		// Without a ticket, a warning popup is shown and no lineup is requested.
		if(m_nItemCount <= 0)
		{
			GameUI.ActiveOKPopup(true, m_SceneUI.CommonStringTBL.GetString((uint)220862), null, string.Empty, 40);
		}
		else
		{		
			bMatchStart	=	true;
			_REQ_BATTLE_ENEMYLINEUP(GlobalData.g_BattleEnemyGameIndex);
		}
	}
	
	void	_REQ_BATTLE_ENEMYLINEUP(int GameIndex)
	{
		// Nothing is sent for an index of 0 or less, so no loading screen is shown either.
		if(GameIndex > 0)
		{
			GameUI.ActiveLoadingUI(true, string.Empty);

			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENEMYLINEUP);
			NETMANAGER.Write.Serialize(GameIndex);
			NETMANAGER.Write.SerializeEnd();
		}
	}

	void OnListRevengeBtn()
	{
		// 선택이 된 것을 확인한다.
		m_LastClick = m_SceneUI.GetListLastClick();

		// The click index is checked against m_ListGameIndex before it is used on all four
		// parallel lists.
		if(m_LastClick != -1 && m_LastClick < m_ListGameIndex.Count)
		{
			// 복수매치 정보를 저장한다.
			m_RevengeGameIndex	= m_ListGameIndex[m_LastClick];
			m_RevengeTeamName	= m_ListTeamName[m_LastClick];
			m_RevengeteamUID	= m_ListTeamUID[m_LastClick];
			m_RevengeMatchUID	= m_ListMatchUID[m_LastClick];	

			// 선택된 팀이름 표시
			string popupMessage = string.Format(m_SceneUI.CommonStringTBL.GetString((uint)220863), 	m_RevengeTeamName);
			// The popup gets this object and the method name, so renaming RevengeMatchOK means
			// changing this string.
			GameUI.ActiveOKCancelPopup(true, string.Empty, popupMessage, this, "RevengeMatchOK", string.Empty, string.Empty, string.Empty);
		}
	}
	
	void RevengeMatchOK()
	{
		if(m_nItemCount <= 0)
		{
			// Closes the OK/Cancel confirmation before showing the ticket warning.
			GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
			GameUI.ActiveOKPopup(true, m_SceneUI.CommonStringTBL.GetString((uint)220862), null, string.Empty, 40);
		}
		else
		{
			GlobalData.g_BattleEnemyGameIndex	=	m_RevengeGameIndex;
			// Revenge flag 1 makes the lineup reply copy the revenge team into the other-team
			// data.
			GlobalData.g_bBattleMode_Revenge	=	1;
			GlobalData.g_BattleMatchUID	=	m_RevengeMatchUID;
			bMatchStart		=	true;
			_REQ_BATTLE_ENEMYLINEUP(GlobalData.g_BattleEnemyGameIndex);
		}
    }

	void OnListLineupBtn()
	{
		// 선택이 된 것을 확인한다.
		m_LastClick = m_SceneUI.GetListLastClick();

		if(m_LastClick != -1 && m_LastClick < m_ListGameIndex.Count)
		{
			// View-only: the lineup reply opens the revenge popup variant and starts no match.
			m_bRevengeTeamLineup = true;
			bMatchStart = false;
			m_RevengeTeamName	= m_ListTeamName[m_LastClick];			
			_REQ_BATTLE_ENEMYLINEUP(m_ListGameIndex[m_LastClick]);
		}
	}

	void OnListLineupBtn_History()
	{
		// 선택이 된 것을 확인한다.
		m_LastClick = m_SceneUI.GetListLastClick_History();

		if(m_LastClick != -1 && m_LastClick < m_ListGameIndex_History.Count)
		{
			m_bRevengeTeamLineup = true;
			bMatchStart = false;
			m_RevengeTeamName	= m_ListTeamName_History[m_LastClick];			
			// Uses the history lists, which are indexed by the history UI's own selection.
			_REQ_BATTLE_ENEMYLINEUP(m_ListGameIndex_History[m_LastClick]);
		}
	}
	
	void ActvieNextMatchPopup()
	{
		// Shows the next opponent's lineup with the normal popup and starts no match.
		m_bRevengeTeamLineup = false;
		bMatchStart = false;
		_REQ_BATTLE_ENEMYLINEUP(GlobalData.g_BattleEnemyGameIndex);
	}

	void DeactiveLineupPopup()
	{
		m_SceneUI.DeactiveLineupPopup();
	}

	void OnTicketChargeButton()
	{
		LEVEL_MANAGER.SetShopJump(3, 3300016);
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
	}

	void ActivePointPopup()
	{
		m_SceneUI.ActivePointPopup(true);
	}

	void DeactivePointPopup()
	{
		m_SceneUI.ActivePointPopup(false);
	}

	void OnRevengeListButton()
	{
		m_SceneUI.ToggleList(false);

		GlobalData.GetTutorialManager().ClearSavedTutorial();
		GlobalData.GetTutorialManager().ActiveTutorial(19, false);
	}

	void OnHistoryListButton()
	{
		// The first open requests history, and the reply handler starts tutorial 20 after loading;
		// later opens start the tutorial here.
		if(!m_bHistoryLoaded)
		{
			m_bHistoryLoaded = true;
			GameUI.ActiveLoadingUI(true, string.Empty);
			
			_REQ_BATTLE_HISTORY();
		}
		else
		{
			GlobalData.GetTutorialManager().ClearSavedTutorial();
			GlobalData.GetTutorialManager().ActiveTutorial(20, false);			
		}

		m_SceneUI.ToggleList(true);
	}	
}
