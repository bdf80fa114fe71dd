/*
 * Runs a text-only broadcast of a simulated baseball game: it fills a scoreboard, lineups and a
 * ten-line commentary feed on a TextBroadCastSceneUI, and advances an AISimulationManager one step
 * each time m_Interval seconds pass in Update. InitializeGameObject must run first to create the
 * UI. Initialize then picks the league, network or single-play simulation from GlobalData flags
 * and passes itself to it, and the public setters relay scores, counts, runners and lines to the
 * UI. Update also runs the ten-second chance-play and network inning popups and saves game data
 * after each batter step. When the simulation reports the end, it writes the final scores into
 * that simulation's teams and pushes the matching result or menu scene.
 */
using UnityEngine;

public class TextBroadCastSceneManager : MonoBehaviour
{
	/// <summary>
	/// Set at the start of Initialize, before any table lookup, so a lookup that fails and returns
	/// early still blocks every later Initialize call.
	/// </summary>
	private bool m_bInitialize;
	
	public HDLSceneManager m_SceneManager;
	public TextBroadCastSceneUI m_SceneUI;

	/// <summary>
	/// Gates most of Update: while false, only the network alarm countdown runs, and game time,
	/// chance popups and simulation steps stop.
	/// </summary>
	public bool m_On;
	
	public uint m_HomeTeam;
	public uint m_AwayTeam;

	public AISimulationManager m_SimulationManager;

	/// <summary>
	/// Seconds since the last simulation step. Initialize sets it to float.MaxValue, so the first
	/// active Update already exceeds m_Interval and steps at once.
	/// </summary>
	public float m_Time;
	public bool m_gameEnd;

	/// <summary>
	/// Newest commentary line is at index 0 and the oldest at 9; m_TextType holds the colour type
	/// for the same slot.
	/// </summary>
	public string[] m_Text;
	public TEXT_COLOR_TYPE[] m_TextType;
	
	/// <summary>
	/// True when the next step should call InBatterBox before batter simulation resumes; it is set
	/// again when the simulation reports m_turn.
	/// </summary>
	public bool m_InBatterBox;
	
	public float m_Interval;

	/// <summary>
	/// Suppresses the scoring-position popup after the user or the timeout dismisses it. It is
	/// cleared only after the next batter simulation step, so the same situation does not reopen
	/// it.
	/// </summary>
	public bool m_ChancePlayInterventionCancel;
	public CustomTimer m_ChancePlayAlarmPopupTimer;

	public bool m_bMsgBox;

	/// <summary>
	/// Last whole second of the network alarm timer that was written to the warning text, so the
	/// text is rebuilt once per second rather than every frame.
	/// </summary>
	public int m_beforeTime;

	// Use this for initialization
	void Start()
	{
	}

	/// <summary>
	/// Must run before Initialize, which uses m_SceneUI without a null check. An existing UI is
	/// kept, so repeat calls do nothing.
	/// </summary>
	public void InitializeGameObject()
	{
		if(m_SceneUI == null)
		{
			m_SceneUI = new TextBroadCastSceneUI();
			if(m_SceneUI.Initialize() == false)
			{
				Debug.LogError(" TeamCreateSceneManager Initialize Failed!! ");
				return;
			}
		}
	}
	
	/// <summary>
	/// One-time setup of scoreboard, deck labels, lineups, popups and the alarm button. The `team`
	/// and `playerTeam` locals are reused: they first hold the home team's rows and then the away
	/// team's, which later feed the away logo.
	/// </summary>
	public void Initialize(uint homeTeam, uint awayTeam, HDLSceneManager SceneManager)
	{
		if(m_bInitialize)
			return;

		m_SceneManager = SceneManager;

		m_bInitialize = true;
		
		// Runs after m_SceneManager is assigned so the hidden popup is set up with the right
		// target, and it leaves m_bMsgBox false.
		ShowMsgBox(false);

		// Ten slots match the fixed ten-line feed that SetText shifts and ClearText empties;
		// ClearText needs these arrays to exist.
		m_Text = new string[10];
		
		m_TextType = new TEXT_COLOR_TYPE[10];
		
		ClearText();

		m_SceneUI.SetPlayerIcon(GlobalData.g_bMyHomeGround);

		m_SceneUI.Set1BaseRunner(false, string.Empty);
		m_SceneUI.Set2BaseRunner(false, string.Empty);
		m_SceneUI.Set3BaseRunner(false, string.Empty);

		m_SceneUI.DeactiveInningScore();

		m_SceneUI.ActiveFocusHomeTeam(INNING_TYPE.eIT_TOP);

		m_HomeTeam = homeTeam;
		m_AwayTeam = awayTeam;
		
		BTeamTBL tblTeam = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BPlayerTeamTBL playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;

		BTeam team;
		if(tblTeam.FindFromTBL(m_HomeTeam, out team) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_HomeTeam);
			return;
		}

		BPlayerTeam playerTeam;
		if(playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
			return;
		}

		m_SceneUI.SetScoreBoardHomeTeamName(team.m_Name);

		string materialPath = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";
		m_SceneUI.SetScoreBoardHomeTeamLogo(materialPath);

		if(tblTeam.FindFromTBL(m_AwayTeam, out team) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_AwayTeam);
			return;
		}

		if(playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
			return;
		}

		BCommonStringTBL textTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		m_SceneUI.SetScoreBoardAwayTeamName(team.m_Name);
		
		BCommonStringTBL stringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		// In network battles the scoreboard names come from the stored team data rather than the
		// team table. The player's own name goes on the home side when g_bMyHomeGround is true and
		// on the away side otherwise.
		if(GlobalData.g_bNetworkBattleMode)
		{
			m_SceneUI.SetScoreBoardAwayTeamName(GlobalData.g_bMyHomeGround ? GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamName :  GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName);
			m_SceneUI.SetScoreBoardHomeTeamName(!GlobalData.g_bMyHomeGround ? GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamName : GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName );


			// Deck id 0 means no deck is applied: the label keeps the default string and that
			// side's deck background is hidden. When the player is home, their deck goes on the
			// home side and the opponent's on the away side; the else branch swaps them.
			if(GlobalData.g_bMyHomeGround)
			{
				int deck = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				string deckName = stringTbl.GetString( 220941 );
				if(deck != 0)
				{
					BTeamDeckTBL teamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
					BTeamDeckData deckData = teamDeckTBL.GetTeamDeckData(deck);
					deckName = deckData.DeckName;
				}
				else
				{
					m_SceneUI.DeactiveHomeTeamDeckBG();
				}
				
				m_SceneUI.SetHomeTeamDeckName(textTbl.GetString( 220940 ) + " " +deckName);
				
				deck = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				deckName = stringTbl.GetString( 220941 );
				if(deck != 0)
				{
					BTeamDeckTBL teamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
					BTeamDeckData deckData = teamDeckTBL.GetTeamDeckData(deck);
					deckName = deckData.DeckName;
				}
				else
				{
					m_SceneUI.DeactiveAwayTeamDeckBG();
				}
				
				m_SceneUI.SetAwayTeamDeckName(textTbl.GetString( 220940 ) + " " +deckName);			
			}
			else
			{
				int deck = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				string deckName = stringTbl.GetString( 220941 );
				if(deck != 0)
				{
					BTeamDeckTBL teamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
					BTeamDeckData deckData = teamDeckTBL.GetTeamDeckData(deck);
					deckName = deckData.DeckName;
				}
				else
				{
					m_SceneUI.DeactiveAwayTeamDeckBG();
				}
					
				m_SceneUI.SetAwayTeamDeckName(textTbl.GetString( 220940 ) + " " +deckName);

				
				deck = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				deckName = stringTbl.GetString( 220941 );
				if(deck != 0)
				{
					BTeamDeckTBL teamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
					BTeamDeckData deckData = teamDeckTBL.GetTeamDeckData(deck);
					deckName = deckData.DeckName;
				}
				else
				{
					m_SceneUI.DeactiveHomeTeamDeckBG();
				}
				
				m_SceneUI.SetHomeTeamDeckName(textTbl.GetString( 220940 ) + " " +deckName);			
			}
		}
		else if(GlobalData.g_bLeagueMode)
		{
			// In league mode only the player's deck is looked up. The opposing side always gets
			// the default deck text with its background hidden.
			if(GlobalData.g_bMyHomeGround)
			{
				int deck = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				string deckName = stringTbl.GetString( 220941 );
				if(deck != 0)
				{
					BTeamDeckTBL teamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
					BTeamDeckData deckData = teamDeckTBL.GetTeamDeckData(deck);
					deckName = deckData.DeckName;
				}
				else
				{
					m_SceneUI.DeactiveHomeTeamDeckBG();
				}
			
				m_SceneUI.SetHomeTeamDeckName(textTbl.GetString( 220940 ) + " " +deckName);

				m_SceneUI.SetAwayTeamDeckName(textTbl.GetString( 220940 ) + " " +stringTbl.GetString( 220941 ));
			
				m_SceneUI.DeactiveAwayTeamDeckBG();
			}
			else
			{
				int deck = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				string deckName = stringTbl.GetString( 220941 );
				if(deck != 0)
				{
					BTeamDeckTBL teamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
					BTeamDeckData deckData = teamDeckTBL.GetTeamDeckData(deck);
					deckName = deckData.DeckName;
				}
				else
				{
					m_SceneUI.DeactiveAwayTeamDeckBG();
				}
			
				m_SceneUI.SetAwayTeamDeckName(textTbl.GetString( 220940 ) + " " +deckName);
			
				m_SceneUI.SetHomeTeamDeckName(textTbl.GetString( 220940 ) + " " +stringTbl.GetString( 220941 ));

				m_SceneUI.DeactiveHomeTeamDeckBG();
			}
		}


		// `playerTeam` now holds the away team's row from the second lookup, so this is the away
		// logo.
		materialPath = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";
		m_SceneUI.SetScoreBoardAwayTeamLogo(materialPath);
		
		m_SceneUI.SetHomeTeamRun(0);
		m_SceneUI.SetAwayTeamRun(0);
		
		m_SceneUI.SetHomeTeamHit(0);
		m_SceneUI.SetAwayTeamHit(0);
		
		m_SceneUI.SetHomeTeamBall(0);
		m_SceneUI.SetAwayTeamBall(0);

		m_InBatterBox = true;
		// float.MaxValue stays unchanged when small deltas are added, so the first active Update
		// passes the m_Interval check at once.
		m_Time = float.MaxValue;

		if(GlobalData.g_bLeagueMode)
			m_SimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		else if(GlobalData.g_bNetworkBattleMode)
			m_SimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager;
		else
			m_SimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager;

		// Done before SetLineup, which reads the starting nine and pitchers from
		// m_SimulationManager.m_Team.
		m_SimulationManager.Initialize(this);

		m_SceneUI.SetUseItemTitle(textTbl.GetString( 220354 ));
		m_SceneUI.SetUseItemDesc(textTbl.GetString( 220355 ));
		m_SceneUI.SetUseItemName(textTbl.GetString( 220354 ));
		m_SceneUI.SetUseItemWarning(string.Empty);
		m_SceneUI.ShowItemBuyButton(false);
		
		m_SceneUI.ShowUseItemPopup(false);
		
		m_SceneUI.ShowInterventionPopupGroup(false);
		
		SetLineup();

		m_ChancePlayAlarmPopupTimer = new CustomTimer();

		// The alarm button appears only for chance-type play, and its state mirrors the saved
		// m_ChancePlayPush flag (1 on, 0 off). It is hidden again if the simulation has
		// m_ChancePlayCancel set.
		if(m_SimulationManager.m_Type != eGAME_PLAY_TYPE.eGPT_CHANCE)
		{
			m_SceneUI.ShowChanceAlarmButton(false);
		}
		else
		{
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_ChancePlayPush)
			{
				m_SceneUI.SetChanceAlarmButtonState(1);
			}
			else
			{
				m_SceneUI.SetChanceAlarmButtonState(0);
			}
		
			if(m_SimulationManager.m_ChancePlayCancel)
				m_SceneUI.ShowChanceAlarmButton(false);
		}

		// Network battles override the choice above: the button always shows, and its state
		// reflects m_NetworkInningAlarm instead.
		if(GlobalData.g_bNetworkBattleMode)
		{

			if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_NetworkInningAlarm)
			{
				m_SceneUI.SetChanceAlarmButtonState(1);
			}
			else
			{
				m_SceneUI.SetChanceAlarmButtonState(0);
			}
			
			m_SceneUI.ShowChanceAlarmButton(true);
		}
	}

	/// <summary>
	/// Writes the button's current state back into whichever config flag Initialize read it from,
	/// then saves the config. State 1 maps to true and any other value to false.
	/// </summary>
	public void SetChancePlayAlarm()
	{
		if(GlobalData.g_bNetworkBattleMode)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_NetworkInningAlarm = m_SceneUI.GetChanceAlarmButtonState() ==1?true:false;
		}
		else
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_ChancePlayPush = m_SceneUI.GetChanceAlarmButtonState() ==1?true:false;
		}
	
		GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
	}

	/// <summary>
	/// Handles the back key by priority: close the item popup and resume, else dismiss the
	/// intervention popup as a cancel, else pause (network) or open the quit box. Every path
	/// returns false.
	/// </summary>
	public bool OnBackButton()
	{
		if(m_SceneUI.IsShowUseItemPopup())
		{
			// Closing the item popup resumes the broadcast and turns auto play back on.
			m_On = true;
			GlobalData.GetLevelManager().m_MissionManager.SetAutoPlay(true);
			ShowUseItemPopup(false);
			return false;
		}
		
		if(m_SceneUI.IsShowInterventionPopupGroup())
		{
			// Stopping the timer and setting the cancel flag here has the same effect as letting
			// the ten-second popup time out in Update.
			m_ChancePlayAlarmPopupTimer.Active = false;
			m_ChancePlayInterventionCancel = true;
			ShowChancePlayMsgBox(false);

			if(GlobalData.g_bNetworkBattleMode)
			{
				ShowNetworkInningAlarmMsgBox(false);
				m_SceneManager.NetworkInterventionCancel();
			}
			
			return false;
		}
		
		if(GlobalData.g_bNetworkBattleMode)
		{
			m_SceneManager.OnTBCPauseButton();
		}
		else if(!m_bMsgBox)
		{
			ShowMsgBox(true);
			m_On = false;
			GlobalData.GetLevelManager().m_MissionManager.SetAutoPlay(false);
		}
		
		return false;
	}

	/// <summary>
	/// m_bMsgBox records whether the OK/Cancel popup is shown; OnBackButton reads it.
	/// </summary>
	public void ShowMsgBox(bool show)
	{
		BCommonStringTBL stringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		GameUI.ActiveOKCancelPopup(show, stringTbl.GetString(220710), stringTbl.GetString(220911), m_SceneManager,"OnTBCOK", "OnTBCCancel", string.Empty, string.Empty);
		m_bMsgBox = show;
	}

	public void ShowChancePlayMsgBox(bool show)
	{
		m_SceneUI.ShowInterventionPopupGroup(show);
		
		if(show)
		{
			BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			// Text and colour depend on which side is batting: green when the player's team
			// attacks, red when it defends.
			if(m_SimulationManager.IsMyTeamAttack())
			{
				m_SceneUI.SetInterventionPopupText(tbl.GetString(220522), tbl.GetString(220524), tbl.GetString(220425), new Color(0.2f,1,0));
			}
			else
			{
				m_SceneUI.SetInterventionPopupText(tbl.GetString(220523), tbl.GetString(220525), tbl.GetString(220425), new Color(1,0.24f,0.24f));
			}
		}
	}

	public void ShowNetworkInningAlarmMsgBox(bool show)
	{
		// This flag is set on every call, whether the popup is being shown or hidden.
		m_SceneManager.m_bNetworkAutoIntervention = true;
		
		m_SceneUI.ShowInterventionPopupGroup(show);
		
		if(show)
		{
			// Restarting the timer at 0 begins the ten-second countdown that Update advances and
			// displays.
			m_ChancePlayAlarmPopupTimer.Active = true;
			m_ChancePlayAlarmPopupTimer.Time = 0;

			BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

			BCommonStringTBL stringTbl =GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			string infoText = stringTbl.GetString(220872) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint + ", " +stringTbl.GetString(220873) + GlobalData.g_BattleNextEnterPoint;

			string inningText;
			// The heading format depends on top or bottom of the inning and receives m_Inning. A
			// blank line then separates it from the point info line.
			if(m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
			{
				inningText =  string.Format(stringTbl.GetString(220868),m_SimulationManager.m_Inning) + "\n\n" + infoText;
			}
			else
			{
				inningText =  string.Format(stringTbl.GetString(220869),m_SimulationManager.m_Inning) + "\n\n" + infoText;
			}
			
			if(m_SimulationManager.IsMyTeamAttack())
			{
				m_SceneUI.SetInterventionPopupText(tbl.GetString(220919), inningText, tbl.GetString(220425), new Color(0.2f,1,0));
			}
			else
			{
				m_SceneUI.SetInterventionPopupText(tbl.GetString(220920), inningText, tbl.GetString(220425), new Color(1,0.24f,0.24f));
			}
		}
		else
		{
			m_ChancePlayAlarmPopupTimer.Active = false;
		}
	}
	
	public void ShowUseItemPopup(bool show)
	{
		m_SceneUI.ShowUseItemPopup(show);
	}
	
	public void SetUseItemEnableOKButton(bool enable)
	{
		m_SceneUI.SetUseItemEnableOKButton(enable);
	}

	public void SetUseItemCount(string text)
	{
		m_SceneUI.SetUseItemCount(text);
	}

	public void ShowChanceAlarmButton(bool show)
	{
		m_SceneUI.ShowChanceAlarmButton(show);
	}

	/// <summary>
	/// Unity per-frame entry point. It has two parts: the network alarm countdown, which runs even
	/// while paused, and the gated step loop after the m_On check.
	/// </summary>
	public void Update()
	{
		if(GlobalData.g_bNetworkBattleMode)
		{
			if(m_ChancePlayAlarmPopupTimer.Active)
			{
				m_ChancePlayAlarmPopupTimer.Time += Time.smoothDeltaTime;
				
				// Casting truncates, so the text changes only when a new whole second starts. For
				// example, Time 3.4 gives m_beforeTime 3 and restTime 7, and the "10" in the
				// warning text becomes "7".
				if((int)m_ChancePlayAlarmPopupTimer.Time != m_beforeTime)
				{
					m_beforeTime = (int)m_ChancePlayAlarmPopupTimer.Time;
					int restTime = 10-m_beforeTime;
					
					BCommonStringTBL stringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
					string text = stringTbl.GetString(220425);
					text = text.Replace("10",restTime.ToString());
					
					m_SceneUI.SetInterventionPopupWarningText(text);
				}
				
				// After ten seconds with no choice, the popup closes and the intervention is
				// cancelled through the scene manager. That also clears Active, so this block does
				// not fire again.
				if(m_ChancePlayAlarmPopupTimer.Time > 10)
				{
					ShowNetworkInningAlarmMsgBox(false);
					m_SceneManager.NetworkInterventionCancel();
				}
			}
		}
		
		if(m_On == false)
			return;

		if(m_ChancePlayAlarmPopupTimer.Active)
		{
			// In network mode the timer was already advanced above, so adding the delta again here
			// would make it count twice as fast.
			if(!GlobalData.g_bNetworkBattleMode)
				m_ChancePlayAlarmPopupTimer.Time += Time.smoothDeltaTime;
			if(m_ChancePlayAlarmPopupTimer.Time > 10)
			{
				m_ChancePlayAlarmPopupTimer.Active = false;
				m_ChancePlayInterventionCancel = true;
				ShowChancePlayMsgBox(false);
			}

			// While any alarm popup is open, game time and simulation steps are frozen.
			return;
		}

		m_Time += Time.smoothDeltaTime;

		if(m_gameEnd)
		{
			// The end is checked against m_Time, which was reset to 0 in the step that set
			// m_gameEnd. The final score therefore stays on screen for more than one second before
			// the scene changes.
			if(m_Time > 1.0f)
			{
				m_On = false;
				
				int away;
				int home;

				m_SimulationManager.GameResult(out home, out away);

				if(GlobalData.g_bLeagueMode)
				{
					// Index 0 holds the away team and index 1 the home team, the same layout
					// SetLineup uses.
					GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score = away;
					GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score = home;

					if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
					{
						GlobalData.GetLevelManager().PushScene(GameScene.PostSeasonMatchResultScene, false);
					}
					else
					{
						GlobalData.GetLevelManager().PushScene(GameScene.LeagueMatchResultScene, false);
					}
				}
				else if(GlobalData.g_bNetworkBattleMode)
				{
					GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_Score = away;
					GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_Score = home;

					GlobalData.GetLevelManager().PushScene(GameScene.Network_BattleModeResultScene, true);
				}
				else
				{
					GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.m_Team[0].m_Score = away;
					GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.m_Team[1].m_Score = home;
					
					// Only single play deletes the in-progress game data before returning to its
					// menu.
					GlobalData.GetLevelManager().m_GameDataStorage.DeleteOnGameData();
					GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
				}	
			}		
		}
		else
		{
			if(m_Time > m_Interval)
			{
				// Steps run in priority order: a scoring-position chance (unless cancelled), an
				// attack-mode hand-off, the batter-box entry, and finally one batter simulation.
				if(m_SimulationManager.IsScoringPosition() && m_ChancePlayInterventionCancel == false)
				{
					if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_ChancePlayPush)
					{
						// Returning before m_Time is reset leaves it above m_Interval. Once the
						// popup closes, the next tick proceeds immediately with the cancel flag
						// set.
						m_ChancePlayAlarmPopupTimer.Active = true;
						m_ChancePlayAlarmPopupTimer.Time = 0;
						
						if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_vibe)
							Handheld.Vibrate();
						
						ShowChancePlayMsgBox(true);
						return;
					}
					else
					{
						if(m_SceneManager != null)
						{
							// With chance alarms turned off, control passes straight to play
							// without a popup; m_Time is still reset below.
							m_SceneManager.TBCToPlay();
						}
					}
				}
				else if(m_SimulationManager.IsAttackModeAttack())
				{
					if(m_SceneManager != null)
					{
						m_SceneManager.TBCToPlay();
					}
				}
				else if(m_InBatterBox)
				{
					m_SimulationManager.InBatterBox();
					m_InBatterBox = false;

					// Mission
					GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CURRENT_INNING ,m_SimulationManager.m_Inning, true);
				}
				else
				{
					// A false result ends the game. The league-in-progress flag is cleared and
					// saved first, so a restart does not resume this game.
					if(m_SimulationManager.BatterSimulation() == false)
					{
						m_gameEnd = true;
						// Is LeagueGame on play
						GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_IsLeagueGamePlaing = false;
						GlobalData.GetLevelManager().m_GameDataStorage.WriteLocalGameData();
					}
					else
					{
						if(m_SimulationManager.m_turn)
						{
							m_InBatterBox = true;
						}
					}
					
					// Progress is saved after every batter step, whether or not the game ended.
					if(GlobalData.g_bLeagueMode)
					{
						GlobalData.GetLevelManager().m_GameDataStorage.WriteOnLeagueGameData();
					}
					else
					{
						GlobalData.GetLevelManager().m_GameDataStorage.WriteOnGameData();
					}

					if(m_SceneManager != null)
					{
						m_SceneManager.SavePlayerData();
					}
					
					// Clearing the flag here lets the next scoring-position situation raise the
					// chance popup again.
					m_ChancePlayInterventionCancel = false;
				}

				m_Time = 0.0f;
			}
		}
	}

	/// <summary>
	/// Slot 1 is the home team and slot 0 the away team. A single BPlayerCardBaseInfo is
	/// re-initialized for each card in turn, so each name, kind, grade and year is read right after
	/// its own initialize call.
	/// </summary>
	public void SetLineup()
	{
		AISimulationTeam homeTeam = m_SimulationManager.m_Team[1];
		AISimulationTeam awayTeam = m_SimulationManager.m_Team[0];

		BPlayerCardBaseInfo playerCardInfoTable = new BPlayerCardBaseInfo();
		
		// Exactly nine batting slots are read per team, so each m_BatterLineup must have at least
		// nine entries.
		for(int i = 0; i < 9; ++i)
		{
			playerCardInfoTable.initialize(homeTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCardID());
			m_SceneUI.AddHomeLineup(i, playerCardInfoTable.GetName(), playerCardInfoTable.GetKind(), playerCardInfoTable.GetGrade(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)homeTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition()), playerCardInfoTable.GetYear());

			playerCardInfoTable.initialize(awayTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCardID());
			m_SceneUI.AddAwayLineup(i, playerCardInfoTable.GetName(), playerCardInfoTable.GetKind(), playerCardInfoTable.GetGrade(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)awayTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition()), playerCardInfoTable.GetYear());
		}

		playerCardInfoTable.initialize(homeTeam.m_Pitcher.GetPlayerCardInfo().GetCardID());
		m_SceneUI.AddHomeLineupPitcher(playerCardInfoTable.GetName(), playerCardInfoTable.GetKind(), playerCardInfoTable.GetGrade(), "P", playerCardInfoTable.GetYear());

		playerCardInfoTable.initialize(awayTeam.m_Pitcher.GetPlayerCardInfo().GetCardID());
		m_SceneUI.AddAwayLineupPitcher(playerCardInfoTable.GetName(), playerCardInfoTable.GetKind(), playerCardInfoTable.GetGrade(), "P", playerCardInfoTable.GetYear());
	}

	/// <summary>
	/// Pushes a line onto the ten-line feed. Entries move down one slot and the old slot 9 is
	/// dropped; for example, after eleven calls slot 0 holds the eleventh line and slot 9 the
	/// second. All ten UI rows are then redrawn.
	/// </summary>
	public void SetText(string text, TEXT_COLOR_TYPE type)
	{
		m_Text[9] = m_Text[8];
		m_TextType[9] = m_TextType[8];

		m_Text[8] = m_Text[7];
		m_TextType[8] = m_TextType[7];

		m_Text[7] = m_Text[6];
		m_TextType[7] = m_TextType[6];

		m_Text[6] = m_Text[5];
		m_TextType[6] = m_TextType[5];

		m_Text[5] = m_Text[4];
		m_TextType[5] = m_TextType[4];

		m_Text[4] = m_Text[3];
		m_TextType[4] = m_TextType[3];

		m_Text[3] = m_Text[2];
		m_TextType[3] = m_TextType[2];

		m_Text[2] = m_Text[1];
		m_TextType[2] = m_TextType[1];

		m_Text[1] = m_Text[0];
		m_TextType[1] = m_TextType[0];

		m_Text[0] = text;
		m_TextType[0] = type;

		for(int i = 0; i < 10; ++i)
		{
			m_SceneUI.SetText(i, m_Text[i], m_TextType[i]);
		}
	}

	/// <summary>
	/// Empties every line but keeps each slot's colour type, then redraws all ten rows.
	/// </summary>
	public void ClearText()
	{
		for(int i = 0; i < 10; ++i)
		{
			m_Text[i] = string.Empty;
			m_SceneUI.SetText(i, m_Text[i], m_TextType[i]);
		}
	}

	/// <summary>
	/// A card id of 0 means the base is empty and the runner marker is hidden. Any other id is
	/// looked up so the runner's name can be shown.
	/// </summary>
	public void Set1BaseRunner(uint cardID)
	{
		if(cardID == 0)
		{
			m_SceneUI.Set1BaseRunner(false, string.Empty);
		}
		else
		{
			BPlayerCardBaseInfo playerCardInfoTable = new BPlayerCardBaseInfo();
			playerCardInfoTable.initialize(cardID);
			m_SceneUI.Set1BaseRunner(true, playerCardInfoTable.GetName());
		}
	}

	public void Set2BaseRunner(uint cardID)
	{
		if(cardID == 0)
		{
			m_SceneUI.Set2BaseRunner(false, string.Empty);
		}
		else
		{
			BPlayerCardBaseInfo playerCardInfoTable = new BPlayerCardBaseInfo();			
			playerCardInfoTable.initialize(cardID);
			m_SceneUI.Set2BaseRunner(true, playerCardInfoTable.GetName());
		}
	}

	public void Set3BaseRunner(uint cardID)
	{
		if(cardID == 0)
		{
			m_SceneUI.Set3BaseRunner(false, string.Empty);
		}
		else
		{
			BPlayerCardBaseInfo playerCardInfoTable = new BPlayerCardBaseInfo();
			playerCardInfoTable.initialize(cardID);
			m_SceneUI.Set3BaseRunner(true, playerCardInfoTable.GetName());
		}
	}

	/// <summary>
	/// This and the setters below pass values straight to m_SceneUI with no checks and nothing
	/// stored here.
	/// </summary>
	public void SetHomeTeamInningScore(int inning, int score)
	{
		m_SceneUI.SetHomeTeamInningScore(inning, score);
	}

	public void SetAwayTeamInningScore(int inning, int score)
	{
		m_SceneUI.SetAwayTeamInningScore(inning, score);
	}

	public void SetHomeTeamRun(int run)
	{
		m_SceneUI.SetHomeTeamRun(run);
	}

	public void SetAwayTeamRun(int run)
	{
		m_SceneUI.SetAwayTeamRun(run);
	}

	public void SetHomeTeamHit(int hit)
	{
		m_SceneUI.SetHomeTeamHit(hit);
	}

	public void SetAwayTeamHit(int hit)
	{
		m_SceneUI.SetAwayTeamHit(hit);
	}

	public void SetHomeTeamBall(int ball)
	{
		m_SceneUI.SetHomeTeamBall(ball);
	}

	public void SetAwayTeamBall(int ball)
	{
		m_SceneUI.SetAwayTeamBall(ball);
	}
	
	public void ActiveFocusHomeTeam(INNING_TYPE type)
	{
		m_SceneUI.ActiveFocusHomeTeam(type);
	}

	public void ActiveNextInning(int inning)
	{
		m_SceneUI.ActiveNextInning(inning);
	}
	
	public void SetStrikeCount(int Count)
	{
		m_SceneUI.SetStrikeCount(Count);
	}

	public void SetBallCount(int Count)
	{
		m_SceneUI.SetBallCount(Count);
	}

	public void SetOutCount(int Count)
	{
		m_SceneUI.SetOutCount(Count);
	}

	public void SetHomePitcherInfo(PlayerCard playercardInfo)
	{
		m_SceneUI.SetHomePitcherInfo(playercardInfo);
	}

	public void SetHomeBatterInfo(int lineUp, PlayerCard playercardInfo)
	{
		m_SceneUI.SetHomeBatterInfo(lineUp, playercardInfo);
	}
	public void SetAwayPitcherInfo(PlayerCard playercardInfo)
	{
		m_SceneUI.SetAwayPitcherInfo(playercardInfo);
	}

	public void SetAwayBatterInfo(int lineUp, PlayerCard playercardInfo)
	{
		m_SceneUI.SetAwayBatterInfo(lineUp, playercardInfo);
	}

	public void OnHomeLineupToggleButton()
	{
		m_SceneUI.ShowHomeLineup();
	}

	public void OnAwayLineupToggleButton()
	{
		m_SceneUI.ShowAwayLineup();
	}
}
