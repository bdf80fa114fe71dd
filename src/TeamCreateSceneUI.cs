/*
 * Drives a team-creation scene where the player picks a team by scrolling a list. Initialize loads
 * layout info, binds scene objects by name, fills the scroll list with one element per team slot
 * that has a nonzero UID, and then computes rating stats for slots 0 to 8. Each Update checks
 * which list item is snapped and, when that index changes, SetTeamSelect shows that team's emblem,
 * uniform and four rating bars. m_teamButtonList, m_UniformList, m_ButtonList and m_teamRate are
 * parallel arrays indexed by one slot number, which is also stored as each list item's OrigIndex.
 */
using System;
using System.Text;
using UnityEngine;

public class TeamCreateSceneUI : SceneUI
{
	/// <summary>
	/// Fixes the slot order that every parallel array follows. AttachUI rebuilds it with nine teams
	/// and eKT_NONE in slot 9.
	/// </summary>
	KBO_TEAM[]						m_teamButtonList = new KBO_TEAM[10];


	// 선택된 팀 UID.
	public KBO_TEAM					m_SelectTeamID = KBO_TEAM.eKT_NONE;
	// 팀 선택 UI.
	GameObject						m_SelectTeam;
	GameObject						m_SelectTeamIcon;
	GameObject						m_SelectTeamUniform;
	GameObject						m_TeamNameDesc;
	/// <summary>
	/// Holds stats for slots 0 through 8 only; Initialize fills it after AttachUI has set the team
	/// order.
	/// </summary>
	TeamRate[]						m_teamRate = new TeamRate[9];
	UIProgressBar					m_BattingProgress;
	UIProgressBar					m_FieldingProgress;
	UIProgressBar					m_RunningProgress;
	UIProgressBar					m_PitchingProgress;
	GameObject						m_SelectTeamLogo;
	ButtonInfo[]					m_ButtonList;
	GameObject						m_TeamList;
	string[]                        m_UniformList;
	/// <summary>
	/// Slot last applied by Update. Starting at -1 means the first snapped item always triggers
	/// SetTeamSelect.
	/// </summary>
	int								m_SeletTeamIndex = -1;

	public override int GetClassType()
	{
		return (int)SCENEUI_TYPE.eSUT_TEAM_CREATE;
	}
	
	void Start () 
	{	
	}

	/// <summary>
	/// Binds fields by object name, so each named object must be findable in the scene. It then
	/// builds the lookup arrays, which SetTeamList needs along with m_SelectTeamIcon.
	/// </summary>
	void AttachUI()
	{
		m_TeamList = GameObject.Find("TeamList");
		m_SelectTeam = GameObject.Find("SelectTeam");
		m_SelectTeamIcon = GameObject.Find("BackTeamEmblem");
		m_SelectTeamUniform = GameObject.Find("TeamUniform");
		m_TeamNameDesc = GameObject.Find("TeamNameDesc");
		m_BattingProgress = GameObject.Find("BattingProgress").GetComponent<UIProgressBar>();
		m_FieldingProgress = GameObject.Find("FieldingProgress").GetComponent<UIProgressBar>();
		m_RunningProgress = GameObject.Find("RunningProgress").GetComponent<UIProgressBar>();
		m_PitchingProgress	 = GameObject.Find("PitchingProgress").GetComponent<UIProgressBar>();

		m_teamButtonList = new KBO_TEAM[10];
		m_teamButtonList[0] = KBO_TEAM.eKT_SAMSUNG;
		m_teamButtonList[1] = KBO_TEAM.eKT_SK;
		m_teamButtonList[2] = KBO_TEAM.eKT_LOTTE;
		m_teamButtonList[3] = KBO_TEAM.eKT_DOOSAN;
		m_teamButtonList[4] = KBO_TEAM.eKT_NC;
		m_teamButtonList[5] = KBO_TEAM.eKT_LG;
		m_teamButtonList[6] = KBO_TEAM.eKT_KIA;
		m_teamButtonList[7] = KBO_TEAM.eKT_HANHWA;
		m_teamButtonList[8] = KBO_TEAM.eKT_NEXEN;
		m_teamButtonList[9] = KBO_TEAM.eKT_NONE;

		m_UniformList = new string[10];
		m_UniformList[0] = "UITexture/team_uniform_SAMSUNG";
		m_UniformList[1] = "UITexture/team_uniform_SK";
		m_UniformList[2] = "UITexture/team_uniform_LOTTE";
		m_UniformList[3] = "UITexture/team_uniform_DOOSAN";
		m_UniformList[4] = "UITexture/team_uniform_NC";
		m_UniformList[5] = "UITexture/team_uniform_LG";
		m_UniformList[6] = "UITexture/team_uniform_KIA";
		m_UniformList[7] = "UITexture/team_uniform_HANWHA";
		m_UniformList[8] = "UITexture/team_uniform_NEXEN";
		m_UniformList[9] = null;

		m_ButtonList = new ButtonInfo[10];

		BCommonStringTBL pCommonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		GameObject.Find("CreateBtn").GetComponent<UIButton>().Text = pCommonStringTbl.GetString((uint)TBL_COMMON_STRING.CREATE);	
		
		m_SelectTeamLogo = GameObject.Find("SelectTeamLogo");

		// 팀리스트 구성.
		SetTeamList();
	}

	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj = null)
	{
		// Layout info is loaded before AttachUI binds and sizes any controls.
		UIAdjustTool pAdjust = new UIAdjustTool();
		pAdjust.LoadUIInfo();
		AttachUI();

		// Builds each slot's UID in the player-base group, then lets CalcTeamRate fill that slot's
		// ratings.
		for( int i = 0; i < 9 ; ++i )
		{
			m_teamRate[i] = new TeamRate();
			m_teamRate[i].m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, m_teamButtonList[i]);
			Utility.CalcTeamRate(m_teamRate[i].m_teamUID, m_teamRate[i]);
		}
		return true;
	}

	public void SetTeamNameDesc(string text)
	{
		m_TeamNameDesc.GetComponent<SpriteText>().Text = text;
	}

	public void SetTeamName(string text)
	{
		m_SelectTeam.GetComponent<SpriteText>().Text = text;
	}

	/// <summary>
	/// selectTeam is a slot index taken from OrigIndex. The emblem material comes from
	/// m_ButtonList, and the uniform path comes from m_UniformList. Each rating is divided by 100
	/// before it reaches its bar, so a batting rating of 75 sets the bar Value to 0.75.
	/// </summary>
	public void SetTeamSelect(int selectTeam)
	{
		UInt32 selectUID = m_ButtonList[selectTeam].m_teamUID;
		m_SelectTeamID = m_teamButtonList[selectTeam];
        m_SelectTeamIcon.GetComponent<UIButton>().SetMaterial(m_ButtonList[selectTeam].m_LogoMaterial);
        m_SelectTeamUniform.GetComponent<UIButton>().SetTexture(Resources.Load(m_UniformList[selectTeam]) as Texture2D);

		// 승률 표시
		SetBattingProgress(m_teamRate[selectTeam].m_Batting / 100.0f);
		SetFieldingProgress(m_teamRate[selectTeam].m_Fielding / 100.0f);
		SetRunningProgress(m_teamRate[selectTeam].m_Running / 100.0f);
		SetPitchingProgress(m_teamRate[selectTeam].m_Pitching / 100.0f);
	}

	public void SetBattingProgress(float fValue)
	{
		m_BattingProgress.Value = fValue;
	}

	public void SetFieldingProgress(float fValue)
	{
		m_FieldingProgress.Value = fValue;
	}

	public void SetRunningProgress(float fValue)
	{
		m_RunningProgress.Value = fValue;
	}

	public void SetPitchingProgress(float fValue)
	{
		m_PitchingProgress.Value = fValue;
	}

	public override void Destroy()
	{

	}

	public override AutoSpriteControlBase GetControl(eGAME_UI eUI)
	{
		return null;
	}

	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		return true;
	}

	public override bool ProcessEvent(eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr)
	{
		return true;
	}

	//----------------------------------------------------------------------------
	public override void Update()
	{		
		// With no snapped item, the current selection and bars stay unchanged.
		if (m_TeamList.GetComponent<UIScrollList>().SnappedItem == null)
		{
			 return;
		}

		// Comparing with the stored index means SetTeamSelect, and its resource loads, run only
		// when the snapped slot changes, not every frame.
		int selTeamIndex = m_TeamList.GetComponent<UIScrollList>().SnappedItem.OrigIndex;  
		if (selTeamIndex != m_SeletTeamIndex)
		{
			m_SeletTeamIndex = selTeamIndex;
			SetTeamSelect(m_SeletTeamIndex);
		}
	}

	/// <summary>
	/// Fills m_ButtonList for all ten slots and adds one scroll item per slot with a nonzero UID.
	/// If a table lookup fails, it logs the error and returns at once, so later slots get neither a
	/// ButtonInfo nor a list item.
	/// </summary>
	void SetTeamList()
	{
		// Ent & Prefab테이블 읽어들여서 나온 정보로 리스트 구성해주기.
		BTeamTBL pTeamTblTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL; 
		BPlayerTeamTBL pTeamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;

		BTeam pTeam = null;
		BPlayerTeam pPlayerTeam = null;

		for( int i = 0; i < 10; i++)
		{
			m_ButtonList[i] = new ButtonInfo();
			m_ButtonList[i].m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, m_teamButtonList[i]);

			// A zero UID keeps the slot out of the list, so no item ever reports that index.
			if (m_ButtonList[i].m_teamUID == 0)
			{
				continue;
			}

			// 아이템 획득
			GameObject pTeamListElement = GameObject.Instantiate(Resources.Load("UI/TeamCreateElement")) as GameObject;
			UIListItemContainer pContainer = pTeamListElement.GetComponent<UIListItemContainer>();

			// The team table gives m_Team, which is the key for the player-team table that holds
			// the icon name.
			if (!pTeamTblTable.FindFromTBL(m_ButtonList[i].m_teamUID, out pTeam))
			{
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_ButtonList[i].m_teamUID);
				return;
			}

			if (!pTeamTbl.FindFromTBL(pTeam.m_Team, out pPlayerTeam))
			{
				Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + pTeam.m_Team);
				return;
			}

			// 아이템에 리소스 정보 적용
            string matTexPath = "UITexture/Materials/" + pPlayerTeam.m_NewIcon_M + "_mat";
            m_ButtonList[i].m_LogoMaterial = Resources.Load(matTexPath) as Material;
			
			// 리소스에 정보 적용.
			pContainer.OrigIndex = i;
            UIButton pButton = pContainer.transform.GetComponentInChildren(typeof(UIButton)) as UIButton;
            pButton.SetMaterial(Resources.Load(matTexPath) as Material);
            // Each list button is given the same width and height as the selected-team emblem.
            pButton.SetSize(m_SelectTeamIcon.GetComponent<UIButton>().width, m_SelectTeamIcon.GetComponent<UIButton>().height );

            // 리스트APP에 아이템 추가.
			m_TeamList.GetComponent<UIScrollList>().AddItem(pContainer);
		}
	}
}
