/*
 * Runs the ranking screen's UI, which has point, home run, mission and event tabs. Initialize must
 * run first. It resolves every scene object by name through AttachUI, stores the scene manager,
 * and builds the mission emblem carousel from the manager's m_MissionRank dictionary. Each tab has
 * an own-team row that is rewritten in place, and a scroll list that the Set…RankData methods fill
 * one row at a time from Resources prefabs and the Clear… methods empty. Mission selection runs
 * from Update to SetEmblemSelect, then rebuilds the sub-type list and calls back into the scene
 * manager. m_SeletTeamIndex remembers which emblem was last handled.
 */
using System;
using UnityEngine;

public class RankSceneUI
{
	/// <summary>
	/// Set by Initialize after AttachUI. Its m_RankManager.m_MissionRank dictionary, keyed by
	/// MISSION_GROUP, feeds the emblem carousel and the sub-type rows, and SetEmblemSelect calls
	/// back into this manager once the list is rebuilt.
	/// </summary>
	private RankSceneManager m_SceneManager;

	// 포인트 순위
	private GameObject m_PointRankGroup;
	private GameObject m_PointRankTypeText;
	private GameObject m_PointRankUpdateDesc;
	private GameObject m_PointRankList;
	/// <summary>
	/// Own-team row built in AttachUI from separate scene objects rather than from a prefab.
	/// SetPointRankMyTeamData rewrites its labels, team material and rank icons in place on every
	/// call.
	/// </summary>
	private PointRankGroup m_PointRankMyTeam;
	/// <summary>
	/// In-scene template found in AttachUI and then hidden. In SetPointRankData only its m_Group is
	/// touched, switched on and straight back off around each new row.
	/// </summary>
	private PointRankGroup m_PointRankPrefab;
	/// <summary>
	/// One highlight object per team grade button. SetPointRankGradeButtonSelect keeps at most one
	/// of these five active.
	/// </summary>
	private GameObject m_PointRankGradeButton1Select;
	private GameObject m_PointRankGradeButton2Select;
	private GameObject m_PointRankGradeButton3Select;
	private GameObject m_PointRankGradeButton4Select;
	private GameObject m_PointRankGradeButton5Select;

	// 홈런 순위
	private GameObject m_HomerunRankGroup;
	private GameObject m_HomerunRankUpdateDesc;
	private GameObject m_HomerunRankList;
	/// <summary>
	/// Own-team home run row. Besides rank, name and point it carries the player name, year and
	/// star texts and a star icon, which SetHomerunRankMyTeamData blanks and hides when the entry
	/// has no player.
	/// </summary>
	private HomerunRankGroup m_HomerunRankMyTeam;
	/// <summary>
	/// Hidden in-scene template. SetHomerunRankData copies its element positions, widths, heights
	/// and character sizes onto each instantiated row, so row layout follows this scene object.
	/// </summary>
	private HomerunRankGroup m_HomerunRankPrefab;
	private GameObject m_HomerunRankTitlePoint;
	private GameObject m_HomerunRankText1;
	private GameObject m_HomerunRankText2;

	// 미션 순위
	private GameObject m_MissionRankGroup;
	private GameObject m_MissionRankMenuGroup;
	private GameObject m_MissionRankScrollGroup;

	/// <summary>
	/// Scroll list with one row per preview entry of the selected mission group. SetEmblemSelect
	/// rebuilds it, and GetMissionRankSelectElem reads back which row was chosen.
	/// </summary>
	private GameObject m_MissionRankSubTypeList;
	/// <summary>
	/// Template whose boards, select highlight and name label supply the layout that
	/// AddMissionRankSubType copies onto each new sub-type row.
	/// </summary>
	private SubMenuTypeGroup m_MissionRankSubTypePrefab;

	private GameObject m_MissionRankMyPointTitle;
	private GameObject m_MissionRankMyPointValue;
	private GameObject m_MissionRankMyPointUnit;

	private GameObject m_MissionRankMyRankTitle;
	private GameObject m_MissionRankMyRankValue;
	private GameObject m_MissionRankMyRankUnit;

	private GameObject m_MissionRankUpdateDesc;
	private GameObject m_MissionRankList;
	private MissionRankGroup m_MissionRankMyTeam;
	/// <summary>
	/// Template used by SetMissionRankData the same way as the home run template: its layout values
	/// are copied onto every new mission row.
	/// </summary>
	private MissionRankGroup m_MissionRankPrefab;
	/// <summary>
	/// Large emblem image and its title text, both set by SetSelectMissionRankEmblem from the
	/// selected group's icon and item name.
	/// </summary>
	private GameObject m_MissionEmblem;
	private GameObject m_MissionEmblemTitle;

	/// <summary>
	/// Snapping carousel with one item per mission group found at Initialize. Each item's OrigIndex
	/// holds the group's integer value, which Update reads back to know the selected group.
	/// </summary>
	private GameObject m_MissionRankEmblemList;
	/// <summary>
	/// Label that SetEmblemSelect sets to m_emblemType[type] each time the selected group changes.
	/// </summary>
	private GameObject m_MissionRankEmblemText;
	/// <summary>
	/// Thirteen labels from the common string table, indexed by a mission group's integer value, so
	/// group value v shows m_emblemType[v]. The size matches the bound of 13 in the Initialize
	/// loop.
	/// </summary>
	private string[] m_emblemType;

	/// <summary>
	/// OrigIndex of the emblem last handled by Update, or -1 when nothing has been handled since
	/// construction or since SetSelectEmblemDefaultIndex. Update compares against it so that
	/// SetEmblemSelect runs only when the snapped emblem changes.
	/// </summary>
	private int m_SeletTeamIndex = -1;

	// Event 순위
	private GameObject m_EventRankGroup;
	private GameObject m_EventRankSubTypeComboOpen;
	private GameObject m_EventRankSubTypeComboClose;
	private GameObject m_EventRankSubTypeComboCloseBoard;
	private GameObject m_EventRankSubTypeList;
	private SubMenuTypeGroup m_EventRankSubTypePrefab;

	/// <summary>
	/// Must be called once before any other member. It resolves scene references, stores the scene
	/// manager and fills the emblem carousel.
	/// </summary>
	public void Initialize(RankSceneManager sceneManager)
	{
        // UI layout info is loaded through UIAdjustTool before AttachUI looks up the scene
        // objects.
        UIAdjustTool adjustTool = new UIAdjustTool();
        adjustTool.LoadUIInfo();
		// AttachUI must come before the loop below, because AddEmblemList adds to
		// m_MissionRankEmblemList, which is only found there.
		AttachUI();
		m_SceneManager = sceneManager;
		// Walks mission group values from eMG_HIT up to integer 13, exclusive. A group with no
		// dictionary entry gets no emblem, so the carousel holds only the groups the rank manager
		// has data for, in enum order.
		for ( MISSION_GROUP missionGroup = MISSION_GROUP.eMG_HIT; (int)missionGroup < 13; ++missionGroup )
		{
			MissionRankListGroup missionRankListGroup = null;
			m_SceneManager.m_RankManager.m_MissionRank.TryGetValue(missionGroup, out missionRankListGroup);
			if (missionRankListGroup != null)
			{
				AddEmblemList(missionRankListGroup);
			}
		}
	}

	// UI 붙이기
	private void AttachUI()
	{
		// 포인트 순위
		m_PointRankGroup = GameObject.Find("PointRankGroup");

		// GameObject.Find returns only active objects. Every name looked up here must therefore be
		// active in the scene when AttachUI runs; otherwise the field stays null and its first use
		// throws.
		m_PointRankTypeText = GameObject.Find("PointRankTypeText");
		m_PointRankUpdateDesc = GameObject.Find("PointRankUpdateDesc");
		m_PointRankList = GameObject.Find("PointRankList");

		// The own-team row is assembled from individual scene objects and has no m_Group, so
		// nothing here hides it.
		m_PointRankMyTeam = new PointRankGroup();
		m_PointRankMyTeam.m_Board1 = GameObject.Find("PointRankMyTeamBoard");
		m_PointRankMyTeam.m_Rank = GameObject.Find("PointRankMyTeamRank");
		m_PointRankMyTeam.m_Name = GameObject.Find("PointRankMyTeamName");
		m_PointRankMyTeam.m_Team = GameObject.Find("PointRankMyTeamTeam");
		m_PointRankMyTeam.m_Point = GameObject.Find("PointRankMyTeamPoint");
		m_PointRankMyTeam.m_Rank1Icon = GameObject.Find("PointRankMyTeamRank1Icon");
		m_PointRankMyTeam.m_Rank2Icon = GameObject.Find("PointRankMyTeamRank2Icon");
		m_PointRankMyTeam.m_Rank3Icon = GameObject.Find("PointRankMyTeamRank3Icon");

		// The template must still be active at this point for Find to return its parts. It is
		// hidden at the end of this block, and the fields keep the references. A second AttachUI
		// call could no longer find these objects.
		m_PointRankPrefab = new PointRankGroup();
		m_PointRankPrefab.m_Group = GameObject.Find("PointRankPrefab");
		m_PointRankPrefab.m_Board1 = GameObject.Find("PointRankPrefabBoard1");
		m_PointRankPrefab.m_Board2 = GameObject.Find("PointRankPrefabBoard2");
		m_PointRankPrefab.m_Rank = GameObject.Find("PointRankPrefabRank");
		m_PointRankPrefab.m_Name = GameObject.Find("PointRankPrefabName");
		m_PointRankPrefab.m_Team = GameObject.Find("PointRankPrefabTeam");
		m_PointRankPrefab.m_Point = GameObject.Find("PointRankPrefabPoint");
		m_PointRankPrefab.m_Rank1Icon = GameObject.Find("PointRankPrefabRank1Icon");
		m_PointRankPrefab.m_Rank2Icon = GameObject.Find("PointRankPrefabRank2Icon");
		m_PointRankPrefab.m_Rank3Icon = GameObject.Find("PointRankPrefabRank3Icon");

		// Hiding the template keeps it off screen, while its children stay reachable through the
		// references stored above.
		m_PointRankPrefab.m_Group.SetActive(false);

		// Five grade highlights. SetPointRankGradeButtonSelect maps the five handled TEAM_RATE
		// values onto them in this order.
		m_PointRankGradeButton1Select = GameObject.Find("PointRankGradeButton1Select");
		m_PointRankGradeButton2Select = GameObject.Find("PointRankGradeButton2Select");
		m_PointRankGradeButton3Select = GameObject.Find("PointRankGradeButton3Select");
		m_PointRankGradeButton4Select = GameObject.Find("PointRankGradeButton4Select");
		m_PointRankGradeButton5Select = GameObject.Find("PointRankGradeButton5Select");

		// 홈런 순위
		m_HomerunRankGroup = GameObject.Find("HomerunRankGroup");

		m_HomerunRankUpdateDesc = GameObject.Find("HomerunRankUpdateDesc");
		m_HomerunRankList = GameObject.Find("HomerunRankList");

		m_HomerunRankMyTeam = new HomerunRankGroup();
		m_HomerunRankMyTeam.m_Board1 = GameObject.Find("HomerunRankMyTeamBoard");
		m_HomerunRankMyTeam.m_Rank = GameObject.Find("HomerunRankMyTeamRank");
		m_HomerunRankMyTeam.m_Name = GameObject.Find("HomerunRankMyTeamName");
		m_HomerunRankMyTeam.m_Player = GameObject.Find("HomerunRankMyTeamPlayerText");
		m_HomerunRankMyTeam.m_PlayerYear = GameObject.Find("HomerunRankMyTeamPlayerYearText");
		m_HomerunRankMyTeam.m_PlayerStar = GameObject.Find("HomerunRankMyTeamPlayerStarText");
		m_HomerunRankMyTeam.m_PlayerStarIcon = GameObject.Find("HomerunRankMyTeamPlayerStarIcon");
		m_HomerunRankMyTeam.m_Point = GameObject.Find("HomerunRankMyTeamPoint");
		m_HomerunRankMyTeam.m_Rank1Icon = GameObject.Find("HomerunRankMyTeamRank1Icon");
		m_HomerunRankMyTeam.m_Rank2Icon = GameObject.Find("HomerunRankMyTeamRank2Icon");
		m_HomerunRankMyTeam.m_Rank3Icon = GameObject.Find("HomerunRankMyTeamRank3Icon");

		// Same pattern as the point template: found while active, then hidden below. Its element
		// layouts are read back for every row that SetHomerunRankData creates.
		m_HomerunRankPrefab = new HomerunRankGroup();
		m_HomerunRankPrefab.m_Group = GameObject.Find("HomerunRankPrefab");
		m_HomerunRankPrefab.m_Board1 = GameObject.Find("HomerunRankPrefabBoard1");
		m_HomerunRankPrefab.m_Board2 = GameObject.Find("HomerunRankPrefabBoard2");
		m_HomerunRankPrefab.m_Rank = GameObject.Find("HomerunRankPrefabRank");
		m_HomerunRankPrefab.m_Name = GameObject.Find("HomerunRankPrefabName");
		m_HomerunRankPrefab.m_Player = GameObject.Find("HomerunRankPrefabPlayerText");
		m_HomerunRankPrefab.m_PlayerYear = GameObject.Find("HomerunRankPrefabPlayerYearText");
		m_HomerunRankPrefab.m_PlayerStar = GameObject.Find("HomerunRankPrefabPlayerStarText");
		m_HomerunRankPrefab.m_PlayerStarIcon = GameObject.Find("HomerunRankPrefabPlayerStarIcon");
		m_HomerunRankPrefab.m_Point = GameObject.Find("HomerunRankPrefabPoint");
		m_HomerunRankPrefab.m_Rank1Icon = GameObject.Find("HomerunRankPrefabRank1Icon");
		m_HomerunRankPrefab.m_Rank2Icon = GameObject.Find("HomerunRankPrefabRank2Icon");
		m_HomerunRankPrefab.m_Rank3Icon = GameObject.Find("HomerunRankPrefabRank3Icon");

		m_HomerunRankPrefab.m_Group.SetActive(false);

		m_HomerunRankTitlePoint = GameObject.Find("HomerunRankTitlePoint");

		m_HomerunRankText1 = GameObject.Find("HomerunRankText1");
		m_HomerunRankText2 = GameObject.Find("HomerunRankText2");


		// 미션 순위
		m_MissionRankGroup = GameObject.Find("MissionRankGroup");
		m_MissionRankMenuGroup = GameObject.Find("MissionRankMenuGroup");
		m_MissionRankScrollGroup = GameObject.Find("MissionRankScrollGroup");
		m_MissionRankList = GameObject.Find("MissionRankList");

		m_MissionRankMyTeam = new MissionRankGroup();
		m_MissionRankMyTeam.m_Board1 = GameObject.Find("MissionRankMyTeamBoard");
		m_MissionRankMyTeam.m_Rank = GameObject.Find("MissionRankMyTeamRank");
		m_MissionRankMyTeam.m_Name = GameObject.Find("MissionRankMyTeamName");
		m_MissionRankMyTeam.m_Team = GameObject.Find("MissionRankMyTeamTeam");
		m_MissionRankMyTeam.m_Point = GameObject.Find("MissionRankMyTeamPoint");
		m_MissionRankMyTeam.m_Rank1Icon = GameObject.Find("MissionRankMyTeamRank1Icon");
		m_MissionRankMyTeam.m_Rank2Icon = GameObject.Find("MissionRankMyTeamRank2Icon");
		m_MissionRankMyTeam.m_Rank3Icon = GameObject.Find("MissionRankMyTeamRank3Icon");

		m_MissionRankPrefab = new MissionRankGroup();
		m_MissionRankPrefab.m_Group = GameObject.Find("MissionRankPrefab");
		m_MissionRankPrefab.m_Board1 = GameObject.Find("MissionRankPrefabBoard1");
		m_MissionRankPrefab.m_Board2 = GameObject.Find("MissionRankPrefabBoard2");
		m_MissionRankPrefab.m_Rank = GameObject.Find("MissionRankPrefabRank");
		m_MissionRankPrefab.m_Name = GameObject.Find("MissionRankPrefabName");
		m_MissionRankPrefab.m_Team = GameObject.Find("MissionRankPrefabTeam");
		m_MissionRankPrefab.m_Point = GameObject.Find("MissionRankPrefabPoint");
		m_MissionRankPrefab.m_Rank1Icon = GameObject.Find("MissionRankPrefabRank1Icon");
		m_MissionRankPrefab.m_Rank2Icon = GameObject.Find("MissionRankPrefabRank2Icon");
		m_MissionRankPrefab.m_Rank3Icon = GameObject.Find("MissionRankPrefabRank3Icon");

		m_MissionRankPrefab.m_Group.SetActive(false);

		m_MissionRankEmblemList = GameObject.Find("MissionRankEmblemList");
		m_MissionRankEmblemText = GameObject.Find("MissionRankEmblemText");

		m_MissionEmblem = GameObject.Find("MissionEmblem");
		m_MissionEmblemTitle = GameObject.Find("MissionEmblemTitle");

		// This template is not hidden here, unlike the three rank templates. It is first hidden at
		// the end of AddMissionRankSubType, which switches it on and off around reading its
		// layout.
		m_MissionRankSubTypeList = GameObject.Find("MissionRankSubTypeList");
		m_MissionRankSubTypePrefab = new SubMenuTypeGroup();
		m_MissionRankSubTypePrefab.m_Group = GameObject.Find("MissionRankSubTypePrefab");
		m_MissionRankSubTypePrefab.m_Board1 = GameObject.Find("MissionRankSubTypePrefabBoard1");
		m_MissionRankSubTypePrefab.m_Board2 = GameObject.Find("MissionRankSubTypePrefabBoard2");
		m_MissionRankSubTypePrefab.m_Select = GameObject.Find("MissionRankSubTypePrefabSelect");
		m_MissionRankSubTypePrefab.m_Name = GameObject.Find("MissionRankSubTypePrefabName");

		m_MissionRankMyPointTitle = GameObject.Find("MissionRankMyPointTitle");
		m_MissionRankMyPointValue = GameObject.Find("MissionRankMyPointValue");
		m_MissionRankMyPointUnit = GameObject.Find("MissionRankMyPointUnit");
                              
		m_MissionRankMyRankTitle = GameObject.Find("MissionRankMyRankTitle");
		m_MissionRankMyRankValue = GameObject.Find("MissionRankMyRankValue");
		m_MissionRankMyRankUnit = GameObject.Find("MissionRankMyRankUnit");

		m_MissionRankUpdateDesc = GameObject.Find("MissionRankUpdateDesc");

		// Every label set below comes from this common string table by numeric ID. Changing a
		// caption means changing the table entry or the ID passed here.
		BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		// Sized 13 to match the mission group bound in Initialize. Slot v holds the caption
		// SetEmblemSelect shows for group value v.
		m_emblemType = new string[13];
		m_emblemType[1] = commonStringTBL.GetString(220046);
		m_emblemType[2] = commonStringTBL.GetString(220048);
		m_emblemType[3] = commonStringTBL.GetString(220533);
		m_emblemType[4] = commonStringTBL.GetString(220534);
		m_emblemType[5] = commonStringTBL.GetString(220259);
		m_emblemType[6] = commonStringTBL.GetString(220001);
		m_emblemType[7] = commonStringTBL.GetString(220535);
		m_emblemType[8] = commonStringTBL.GetString(220253);
		m_emblemType[9] = commonStringTBL.GetString(220536);
		m_emblemType[10] = commonStringTBL.GetString(220537);
		m_emblemType[11] = commonStringTBL.GetString(220538);
		m_emblemType[12] = commonStringTBL.GetString(0);
		                                                                                                               // 컨텐츠 버튼
		GameObject.Find("EventRankContentsButton").GetComponent<UIButton>().Text = commonStringTBL.GetString(220631);	// 컨텐츠 버튼 이름
		GameObject.Find("EventRankContentsDateTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220632);		// 일정 텍스트
		GameObject.Find("EventRankContentsTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220633);	// 컨텐츠 상세 설명
		GameObject.Find("EventRankContentsTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220634);	// 컨텐츠 상세 설명

		GameObject.Find("EventRankTitleName").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220637);	// 팀 이름
		GameObject.Find("EventRankTitlePoint").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220635);	// 스코어 - 포인트
		GameObject.Find("EventRankTitleRank").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220636);		// 순위
		GameObject.Find("EventRankTitleTeam").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220636);		// 팀 등급

		GameObject.Find("MissionRankTitleName").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220637);	// 팀 이름
		GameObject.Find("MissionRankTitlePoint").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220644);	// 점수
		GameObject.Find("MissionRankTitleRank").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220636);		// 순위
		GameObject.Find("MissionRankTitleTeam").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220645);		// 팀

		GameObject.Find("PointRankTitleName").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220637);	// 팀 이름
		GameObject.Find("PointRankTitlePoint").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220635);	// 스코어 - 포인트
		GameObject.Find("PointRankTitleRank").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220636);		// 순위
		GameObject.Find("PointRankTitleTeam").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220645);		// 팀
		GameObject.Find("PointRankTypeText1").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220646);			// 팀 등급
		GameObject.Find("PointRankTypeText2").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220647);			// 팀 등급
		GameObject.Find("EventBtn").GetComponent<UIRadioBtn>().Text = commonStringTBL.GetString(220648);		// 이벤트
		GameObject.Find("HomerunBtn").GetComponent<UIRadioBtn>().Text = commonStringTBL.GetString(220649);	// 홈런
		GameObject.Find("MissionBtn").GetComponent<UIRadioBtn>().Text = commonStringTBL.GetString(220650);	// 미션
		GameObject.Find("PointBtn").GetComponent<UIRadioBtn>().Text = commonStringTBL.GetString(220651);	// 포인트

		m_EventRankGroup = GameObject.Find("EventRankGroup");
		// The event tab button has controlIsEnabled cleared. The home run, mission and point
		// buttons, which only get their captions above, are left as they are.
		GameObject.Find("EventBtn").GetComponent<UIRadioBtn>().controlIsEnabled = false;
	}

	/// <summary>
	/// Shows or hides only the point tab. The other tabs have their own Show methods and are not
	/// touched here.
	/// </summary>
	public void ShowPointRankGroup( bool show )
	{
		m_PointRankGroup.SetActive(show);
	}

	/// <summary>
	/// Writes caller-supplied text into the SpriteText on the object found in AttachUI. No
	/// formatting is done here.
	/// </summary>
	public void SetPointRankTypeText( string text )
	{
		m_PointRankTypeText.GetComponent<SpriteText>().Text = text;
	}

    public void SetPointRankUpdateDesc(string text)
    {
        m_PointRankUpdateDesc.GetComponent<SpriteText>().Text = text;
    }

	/// <summary>
	/// All five highlights are cleared first, so at most one is visible afterwards. For example,
	/// eTR_STAR lights only the third. A TEAM_RATE value outside the five cases leaves all five
	/// hidden.
	/// </summary>
	public void SetPointRankGradeButtonSelect(TEAM_RATE grade)
	{
		m_PointRankGradeButton1Select.SetActive(false);
		m_PointRankGradeButton2Select.SetActive(false);
		m_PointRankGradeButton3Select.SetActive(false);
		m_PointRankGradeButton4Select.SetActive(false);
		m_PointRankGradeButton5Select.SetActive(false);

		switch( grade )
		{
			case TEAM_RATE.eTR_BASIC:
				m_PointRankGradeButton1Select.SetActive(true);
				break;
			case TEAM_RATE.eTR_REGULAR:
				m_PointRankGradeButton2Select.SetActive(true);
				break;
			case TEAM_RATE.eTR_STAR:
				m_PointRankGradeButton3Select.SetActive(true);
				break;
			case TEAM_RATE.eTR_GOLDEN:
				m_PointRankGradeButton4Select.SetActive(true);
				break;
			case TEAM_RATE.eTR_LEGEND:
				m_PointRankGradeButton5Select.SetActive(true);
				break;
		}
	}

	/// <summary>
	/// The own team's UID and name come from the stored my-team data, not from elem. The team icon
	/// is resolved in two table steps: team UID to BTeam, then its m_Team to BPlayerTeam, whose
	/// m_InitialIcon names a material in Resources.
	/// </summary>
	public void SetPointRankMyTeamData( RankElem elem )
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		string teamName = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;

		BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam teamData = null;
		// If either lookup fails, the error is logged and the method returns before any label is
		// written, so the row keeps what it showed before.
		if (teamTBL.FindFromTBL(teamUID, out teamData) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}

		BPlayerTeamTBL playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;

		BPlayerTeam playerTeam = null;
		if (playerTeamTBL.FindFromTBL(teamData.m_Team, out playerTeam) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}

		// For example, an m_InitialIcon of XYZ loads the material at UITexture/Materials/XYZ_mat
		// from a Resources folder.
		string texturePath = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";

		// Resources.Load returns null when nothing exists at that path, and the as cast then hands
		// null to SetMaterial.
		UnityEngine.Material teamTexture = UnityEngine.Resources.Load(texturePath) as UnityEngine.Material;
		m_PointRankMyTeam.m_Team.gameObject.GetComponent<UIButton>().SetMaterial(teamTexture);

		// A rank of -1 shows common string 220498 instead of a number. Every other value,
		// including 0, is printed as a plain number.
		if (elem.m_rank == -1)
		{
			BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			m_PointRankMyTeam.m_Rank.GetComponent<SpriteText>().Text = commonStringTBL.GetString(220498);
		}
		else
		{
			m_PointRankMyTeam.m_Rank.GetComponent<SpriteText>().Text = elem.m_rank.ToString();
		}

		m_PointRankMyTeam.m_Name.GetComponent<SpriteText>().Text = teamName;
		m_PointRankMyTeam.m_Point.GetComponent<SpriteText>().Text = elem.m_point.ToString();

		// Ranks 1, 2 and 3 each show their own icon and hide the other two. Any other rank, such
		// as -1 or 4, hides all three.
		if( elem.m_rank == 1 )
		{
			m_PointRankMyTeam.m_Rank1Icon.SetActive(true);
			m_PointRankMyTeam.m_Rank2Icon.SetActive(false);
			m_PointRankMyTeam.m_Rank3Icon.SetActive(false);
		}
		else if( elem.m_rank == 2 )
		{
			m_PointRankMyTeam.m_Rank1Icon.SetActive(false);
			m_PointRankMyTeam.m_Rank2Icon.SetActive(true);
			m_PointRankMyTeam.m_Rank3Icon.SetActive(false);
		}
		else if( elem.m_rank == 3 )
		{
			m_PointRankMyTeam.m_Rank1Icon.SetActive(false);
			m_PointRankMyTeam.m_Rank2Icon.SetActive(false);
			m_PointRankMyTeam.m_Rank3Icon.SetActive(true);
		}
		else
		{
			m_PointRankMyTeam.m_Rank1Icon.SetActive(false);
			m_PointRankMyTeam.m_Rank2Icon.SetActive(false);
			m_PointRankMyTeam.m_Rank3Icon.SetActive(false);
		}
	}

	/// <summary>
	/// Appends one row to the point list. index only chooses the background stripe; the rank text
	/// always comes from elem.m_rank.
	/// </summary>
	public void SetPointRankData( int index, RankElem elem )
	{
        // An entry with team UID 0 is skipped before anything is instantiated, so it adds no row.
        if( elem.m_teamUID == 0 )
        {
            return;
        }

        // Each row is a fresh instance of the PointRankPrefab resource. UIAdjustTool then lays it
        // out from the PointRankPrefab_UIInfo data before it is filled.
        GameObject createdRankElement = UnityEngine.Object.Instantiate(Resources.Load("UI/RankScene/PointRankPrefab")) as GameObject;

        UIListItemContainer uiListItemContainer = createdRankElement.GetComponent<UIListItemContainer>();

        UIAdjustTool uiAdjustTool = new UIAdjustTool();
        uiAdjustTool.LoadUIInfoInObject("PointRankPrefab_UIInfo", createdRankElement);


        BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam teamData = null;
		// On a failed lookup the error is logged and the method returns after the instance was
		// created. That instance is never added to the list.
		if (teamTBL.FindFromTBL(elem.m_teamUID, out teamData) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + elem.m_teamUID);
			return;
		}

		BPlayerTeamTBL playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;

		BPlayerTeam playerTeam = null;
		if (playerTeamTBL.FindFromTBL(teamData.m_Team, out playerTeam) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + elem.m_teamUID);
			return;
		}

		string texturePath = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";

		UnityEngine.Material teamTexture = UnityEngine.Resources.Load(texturePath) as UnityEngine.Material;
        // Row elements are reached by child name through UIListItemContainer, so these strings
        // must match the names inside the prefab.
        uiListItemContainer.GetElement("PointRankPrefabTeam").gameObject.GetComponent<UIButton>().SetMaterial(teamTexture);
        uiListItemContainer.GetTextElement("PointRankPrefabRank").Text = elem.m_rank.ToString();
        uiListItemContainer.GetTextElement("PointRankPrefabName").Text = elem.m_teamName;
        uiListItemContainer.GetTextElement("PointRankPrefabPoint").Text = elem.m_point.ToString();

        // Alternating backgrounds: indexes 0, 2 and 4 show Board1, and 1, 3 and 5 show Board2.
        // Consecutive indexes from the caller therefore give striped rows.
        if (index % 2 == 0)
        {
            uiListItemContainer.GetElement("PointRankPrefabBoard1").gameObject.SetActive(true);
            uiListItemContainer.GetElement("PointRankPrefabBoard2").gameObject.SetActive(false);
        }
        else
        {
            uiListItemContainer.GetElement("PointRankPrefabBoard1").gameObject.SetActive(false);
            uiListItemContainer.GetElement("PointRankPrefabBoard2").gameObject.SetActive(true);
        }

        // Same icon rule as the own-team row: only ranks 1 to 3 get an icon.
        if ( elem.m_rank == 1 )
		{
            uiListItemContainer.GetElement("PointRankPrefabRank1Icon").gameObject.SetActive(true);
            uiListItemContainer.GetElement("PointRankPrefabRank2Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("PointRankPrefabRank3Icon").gameObject.SetActive(false);
		}
		else if( elem.m_rank == 2 )
		{
            uiListItemContainer.GetElement("PointRankPrefabRank1Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("PointRankPrefabRank2Icon").gameObject.SetActive(true);
            uiListItemContainer.GetElement("PointRankPrefabRank3Icon").gameObject.SetActive(false);
		}
		else if( elem.m_rank == 3 )
		{
            uiListItemContainer.GetElement("PointRankPrefabRank1Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("PointRankPrefabRank2Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("PointRankPrefabRank3Icon").gameObject.SetActive(true);
		}
		else
		{
            uiListItemContainer.GetElement("PointRankPrefabRank1Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("PointRankPrefabRank2Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("PointRankPrefabRank3Icon").gameObject.SetActive(false);
		}

        // The template group is switched on and straight back off, so it ends hidden as AttachUI
        // left it.
        m_PointRankPrefab.m_Group.SetActive(true);
        m_PointRankPrefab.m_Group.SetActive(false);

        // The row becomes visible in the list only through AddItem. ClearPointRankData removes it
        // again.
        m_PointRankList.GetComponent<UIScrollList>().AddItem(createdRankElement);
    }

	/// <summary>
	/// Empties the point list. Call it before a refill, so rows from an earlier fill do not stay
	/// alongside the new ones.
	/// </summary>
	public void ClearPointRankData()
	{
		m_PointRankList.GetComponent<UIScrollList>().ClearList(true);
	}

	/// <summary>
	/// Shows or hides only the home run tab, independent of the other tabs.
	/// </summary>
	public void ShowHomerunRankGroup( bool show )
	{
		m_HomerunRankGroup.SetActive(show);
	}

    /// <summary>
    /// These four setters each write caller-supplied text into one SpriteText found in AttachUI,
    /// with no formatting here.
    /// </summary>
    public void SetHomerunRankUpdateDesc( string text )
    {
        m_HomerunRankUpdateDesc.GetComponent<SpriteText>().Text = text;
    }

    public void SetHomerunRankText1(string text)
    {
        m_HomerunRankText1.GetComponent<SpriteText>().Text = text;
    }

    public void SetHomerunRankText2(string text)
    {
        m_HomerunRankText2.GetComponent<SpriteText>().Text = text;
    }

    public void SetHomerunRankTitlePoint(string text)
    {
        m_HomerunRankTitlePoint.GetComponent<SpriteText>().Text = text;
    }

    /// <summary>
    /// Unlike the point and mission own-team rows, this one does no table lookups and cannot return
    /// early. The player details come from BPlayerCardBaseInfo, and the team name comes from the
    /// stored my-team data.
    /// </summary>
    public void SetHomerunRankMyTeamData( RankElem elem )
	{
		string teamName = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;

		// A player UID of 0 blanks the player name, star and year texts and hides the star icon.
		// The rank, name and point fields below are still written.
		if (elem.m_playerUID == 0)
		{
			m_HomerunRankMyTeam.m_Player.GetComponent<SpriteText>().Text = string.Empty;
			m_HomerunRankMyTeam.m_PlayerStar.GetComponent<SpriteText>().Text = string.Empty;
			m_HomerunRankMyTeam.m_PlayerYear.GetComponent<SpriteText>().Text = string.Empty;
			m_HomerunRankMyTeam.m_PlayerStarIcon.SetActive(false);
		}
		else
		{
			BPlayerCardBaseInfo playerBaseInfo = new BPlayerCardBaseInfo();
			// initialize loads the card data for the UID, and the getters below read from it.
			playerBaseInfo.initialize(elem.m_playerUID);

            m_HomerunRankMyTeam.m_Player.GetComponent<SpriteText>().Text = playerBaseInfo.GetName();
            m_HomerunRankMyTeam.m_PlayerStar.GetComponent<SpriteText>().Text = playerBaseInfo.GetGrade().ToString();
            // The year keeps the characters from index 2 on, so 1998 becomes 98 and 2015 becomes
            // 15. A one-digit value makes Substring throw.
            m_HomerunRankMyTeam.m_PlayerYear.GetComponent<SpriteText>().Text = playerBaseInfo.GetYear().ToString().Substring(2);
            m_HomerunRankMyTeam.m_PlayerStarIcon.SetActive(true);
		}

        // As in the other own-team rows, -1 is shown as common string 220498 rather than as a
        // number.
        if (elem.m_rank == -1)
        {
            BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            m_HomerunRankMyTeam.m_Rank.GetComponent<SpriteText>().Text = commonStringTBL.GetString(220498);
        }
        else
        {
            m_HomerunRankMyTeam.m_Rank.GetComponent<SpriteText>().Text = elem.m_rank.ToString();
        }


        m_HomerunRankMyTeam.m_Name.GetComponent<SpriteText>().Text = teamName;
        m_HomerunRankMyTeam.m_Point.GetComponent<SpriteText>().Text = elem.m_point.ToString();

        // Ranks 1 to 3 each show one icon; every other rank hides all three.
        if ( elem.m_rank == 1 )
		{
			m_HomerunRankMyTeam.m_Rank1Icon.SetActive(true);
			m_HomerunRankMyTeam.m_Rank2Icon.SetActive(false);
			m_HomerunRankMyTeam.m_Rank3Icon.SetActive(false);
		}
		else if( elem.m_rank == 2 )
		{
			m_HomerunRankMyTeam.m_Rank1Icon.SetActive(false);
			m_HomerunRankMyTeam.m_Rank2Icon.SetActive(true);
			m_HomerunRankMyTeam.m_Rank3Icon.SetActive(false);
		}
		else if( elem.m_rank == 3 )
		{
			m_HomerunRankMyTeam.m_Rank1Icon.SetActive(false);
			m_HomerunRankMyTeam.m_Rank2Icon.SetActive(false);
			m_HomerunRankMyTeam.m_Rank3Icon.SetActive(true);
		}
		else
		{
			m_HomerunRankMyTeam.m_Rank1Icon.SetActive(false);
			m_HomerunRankMyTeam.m_Rank2Icon.SetActive(false);
			m_HomerunRankMyTeam.m_Rank3Icon.SetActive(false);
		}
	}

    /// <summary>
    /// Home run rows are keyed on the player, so an entry with player UID 0 is skipped before
    /// anything is created. No UIAdjustTool pass is made here; layout is copied from the in-scene
    /// template further down.
    /// </summary>
    public void SetHomerunRankData(int index, RankElem elem)
    {
        if (elem.m_playerUID == 0)
        {
            return;
        }

        // The instance comes from the HomerunRankPrefab resource. Its child names must match the
        // strings used with GetElement and GetTextElement below.
        GameObject createdRankElement = UnityEngine.Object.Instantiate(Resources.Load("UI/RankScene/HomerunRankPrefab")) as GameObject;

        UIListItemContainer uiListItemContainer = createdRankElement.GetComponent<UIListItemContainer>();

        BPlayerCardBaseInfo playerBaseInfo = new BPlayerCardBaseInfo();
        playerBaseInfo.initialize(elem.m_playerUID);
        uiListItemContainer.GetTextElement("HomerunRankPrefabPlayerText").Text = playerBaseInfo.GetName();
        uiListItemContainer.GetTextElement("HomerunRankPrefabPlayerStarText").Text = playerBaseInfo.GetGrade().ToString();
        uiListItemContainer.GetTextElement("HomerunRankPrefabPlayerYearText").Text = playerBaseInfo.GetYear().ToString().Substring(2); 
        // A rank of -1 is shown as common string 220498, the same as on the own-team row.
        if (elem.m_rank == -1)
        {
            BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            uiListItemContainer.GetTextElement("HomerunRankPrefabRank").Text = commonStringTBL.GetString(220498);
        }
        else
        {
            uiListItemContainer.GetTextElement("HomerunRankPrefabRank").Text = elem.m_rank.ToString();
        }

        uiListItemContainer.GetTextElement("HomerunRankPrefabName").Text = elem.m_teamName;
        uiListItemContainer.GetTextElement("HomerunRankPrefabPoint").Text = elem.m_point.ToString();
        


        // Same striping as the point list: even index shows Board1, odd index shows Board2.
        if (index % 2 == 0)
        {
            uiListItemContainer.GetElement("HomerunRankPrefabBoard1").gameObject.SetActive(true);
            uiListItemContainer.GetElement("HomerunRankPrefabBoard2").gameObject.SetActive(false);
        }
        else
        {
            uiListItemContainer.GetElement("HomerunRankPrefabBoard1").gameObject.SetActive(false);
            uiListItemContainer.GetElement("HomerunRankPrefabBoard2").gameObject.SetActive(true);
        }

        // Icon rule as elsewhere: ranks 1 to 3 show one icon each; any other rank hides all three.
        if (elem.m_rank == 1)
        {
            uiListItemContainer.GetElement("HomerunRankPrefabRank1Icon").gameObject.SetActive(true);
            uiListItemContainer.GetElement("HomerunRankPrefabRank2Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("HomerunRankPrefabRank3Icon").gameObject.SetActive(false);
        }
        else if (elem.m_rank == 2)
        {
            uiListItemContainer.GetElement("HomerunRankPrefabRank1Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("HomerunRankPrefabRank2Icon").gameObject.SetActive(true);
            uiListItemContainer.GetElement("HomerunRankPrefabRank3Icon").gameObject.SetActive(false);
        }
        else if (elem.m_rank == 3)
        {
            uiListItemContainer.GetElement("HomerunRankPrefabRank1Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("HomerunRankPrefabRank2Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("HomerunRankPrefabRank3Icon").gameObject.SetActive(true);
        }
        else
        {
            uiListItemContainer.GetElement("HomerunRankPrefabRank1Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("HomerunRankPrefabRank2Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("HomerunRankPrefabRank3Icon").gameObject.SetActive(false);
        }

        // The template group is active only while its layout values are read below. It is switched
        // off again before the row joins the list.
        m_HomerunRankPrefab.m_Group.SetActive(true);

        // 꼼수로 간단히 한 코드 라인
        uiListItemContainer.GetElement("HomerunRankPrefabBoard1").gameObject.GetComponent<UIButton>().transform.position = m_HomerunRankPrefab.m_Board1.transform.localPosition;
        // Each element of the new row takes its width and height from the matching template
        // element. Resizing rows therefore means editing the template in the scene, because the
        // prefab's own values are overwritten here.
        uiListItemContainer.GetElement("HomerunRankPrefabBoard1").gameObject.GetComponent<UIButton>().width = m_HomerunRankPrefab.m_Board1.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("HomerunRankPrefabBoard1").gameObject.GetComponent<UIButton>().height = m_HomerunRankPrefab.m_Board1.GetComponent<UIButton>().height;
        uiListItemContainer.GetElement("HomerunRankPrefabBoard2").gameObject.GetComponent<UIButton>().transform.position = m_HomerunRankPrefab.m_Board2.transform.localPosition;
        uiListItemContainer.GetElement("HomerunRankPrefabBoard2").gameObject.GetComponent<UIButton>().width = m_HomerunRankPrefab.m_Board2.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("HomerunRankPrefabBoard2").gameObject.GetComponent<UIButton>().height = m_HomerunRankPrefab.m_Board2.GetComponent<UIButton>().height;

        // The three rank icons and the star icon get the same copy. Each must carry a UIButton in
        // both the prefab and the template, or GetComponent yields null here.
        uiListItemContainer.GetElement("HomerunRankPrefabRank1Icon").gameObject.GetComponent<UIButton>().transform.position = m_HomerunRankPrefab.m_Rank1Icon.transform.localPosition;
        uiListItemContainer.GetElement("HomerunRankPrefabRank1Icon").gameObject.GetComponent<UIButton>().width = m_HomerunRankPrefab.m_Rank1Icon.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("HomerunRankPrefabRank1Icon").gameObject.GetComponent<UIButton>().height = m_HomerunRankPrefab.m_Rank1Icon.GetComponent<UIButton>().height;
        uiListItemContainer.GetElement("HomerunRankPrefabRank2Icon").gameObject.GetComponent<UIButton>().transform.position = m_HomerunRankPrefab.m_Rank2Icon.transform.localPosition;
        uiListItemContainer.GetElement("HomerunRankPrefabRank2Icon").gameObject.GetComponent<UIButton>().width = m_HomerunRankPrefab.m_Rank2Icon.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("HomerunRankPrefabRank2Icon").gameObject.GetComponent<UIButton>().height = m_HomerunRankPrefab.m_Rank2Icon.GetComponent<UIButton>().height;
        uiListItemContainer.GetElement("HomerunRankPrefabRank3Icon").gameObject.GetComponent<UIButton>().transform.position = m_HomerunRankPrefab.m_Rank3Icon.transform.localPosition;
        uiListItemContainer.GetElement("HomerunRankPrefabRank3Icon").gameObject.GetComponent<UIButton>().width = m_HomerunRankPrefab.m_Rank3Icon.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("HomerunRankPrefabRank3Icon").gameObject.GetComponent<UIButton>().height = m_HomerunRankPrefab.m_Rank3Icon.GetComponent<UIButton>().height;

        // The star icon is copied too, even when SetHomerunRankData has not hidden it, so its size
        // matches the own-team row's template.
        uiListItemContainer.GetElement("HomerunRankPrefabPlayerStarIcon").gameObject.GetComponent<UIButton>().transform.position = m_HomerunRankPrefab.m_PlayerStarIcon.transform.localPosition;
        uiListItemContainer.GetElement("HomerunRankPrefabPlayerStarIcon").gameObject.GetComponent<UIButton>().width = m_HomerunRankPrefab.m_PlayerStarIcon.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("HomerunRankPrefabPlayerStarIcon").gameObject.GetComponent<UIButton>().height = m_HomerunRankPrefab.m_PlayerStarIcon.GetComponent<UIButton>().height;

        // Text elements copy their position and characterSize from the template. The Text values
        // written earlier are kept.
        uiListItemContainer.GetTextElement("HomerunRankPrefabPlayerText").transform.position = m_HomerunRankPrefab.m_Player.transform.localPosition;
        uiListItemContainer.GetTextElement("HomerunRankPrefabPlayerText").characterSize = m_HomerunRankPrefab.m_Player.GetComponent<SpriteText>().characterSize;
        uiListItemContainer.GetTextElement("HomerunRankPrefabPlayerStarText").transform.position = m_HomerunRankPrefab.m_PlayerStar.transform.localPosition;
        uiListItemContainer.GetTextElement("HomerunRankPrefabPlayerStarText").characterSize = m_HomerunRankPrefab.m_PlayerStar.GetComponent<SpriteText>().characterSize;
        uiListItemContainer.GetTextElement("HomerunRankPrefabPlayerYearText").transform.position = m_HomerunRankPrefab.m_PlayerYear.transform.localPosition;
        uiListItemContainer.GetTextElement("HomerunRankPrefabPlayerYearText").characterSize = m_HomerunRankPrefab.m_PlayerYear.GetComponent<SpriteText>().characterSize;

        uiListItemContainer.GetTextElement("HomerunRankPrefabRank").transform.position = m_HomerunRankPrefab.m_Rank.transform.localPosition;
        uiListItemContainer.GetTextElement("HomerunRankPrefabRank").characterSize = m_HomerunRankPrefab.m_Rank.GetComponent<SpriteText>().characterSize;
        uiListItemContainer.GetTextElement("HomerunRankPrefabName").transform.position = m_HomerunRankPrefab.m_Name.transform.localPosition;
        uiListItemContainer.GetTextElement("HomerunRankPrefabName").characterSize = m_HomerunRankPrefab.m_Name.GetComponent<SpriteText>().characterSize;
        uiListItemContainer.GetTextElement("HomerunRankPrefabPoint").transform.position = m_HomerunRankPrefab.m_Point.transform.localPosition;
        uiListItemContainer.GetTextElement("HomerunRankPrefabPoint").characterSize = m_HomerunRankPrefab.m_Point.GetComponent<SpriteText>().characterSize;

        // Hidden again, so the template never stays visible between rows.
        m_HomerunRankPrefab.m_Group.SetActive(false);

        // The finished row is appended at the end of the list; ClearHomerunRankData removes it.
        m_HomerunRankList.GetComponent<UIScrollList>().AddItem(createdRankElement);
    }

	/// <summary>
	/// Empties the home run list before a refill, so earlier rows are not mixed with new ones.
	/// </summary>
	public void ClearHomerunRankData()
	{
		m_HomerunRankList.GetComponent<UIScrollList>().ClearList(true);
	}

	// Empblem 순위
	public void SetSelectEmblemDefaultIndex()
	{
		// Resets the carousel to the item whose OrigIndex is 6, that is, the mission group with
		// integer value 6 if Initialize added one.
		UIScrollList missionRankCategory = m_MissionRankEmblemList.GetComponent<UIScrollList>();

		// A duration of 0 moves straight to the item. LateUpdate is run at once, before Update
		// reads SnappedItem below, instead of waiting for the next frame.
		missionRankCategory.ScrollToItemOrigIndex(6, 0f);
		missionRankCategory.LateUpdate();
		// Clearing to -1 makes Update treat the snapped item as new, even if it matches the last
		// selection. SetEmblemSelect therefore rebuilds the sub-type list on every call here.
		m_SeletTeamIndex = -1;
		Update();


	}

    /// <summary>
    /// Returns the mission group value of the last handled emblem, or -1 before the first one.
    /// </summary>
    public int GetSelectEmblemIndex()
    {
        return m_SeletTeamIndex;
    }

    /// <summary>
    /// RankSceneUI is not a MonoBehaviour, so Unity does not call this method. The mission
    /// selection follows the snapped emblem only when a caller invokes it, as
    /// SetSelectEmblemDefaultIndex does.
    /// </summary>
    public void Update()
    {
		UIScrollList missionRankEmblem = m_MissionRankEmblemList.GetComponent<UIScrollList>();

		// Nothing happens when no item is snapped or the snapped item is the one already handled.
		if (missionRankEmblem.SnappedItem != null && missionRankEmblem.SnappedItem.OrigIndex != m_SeletTeamIndex)
		{
			// The index is stored before SetEmblemSelect runs, so the same snapped item does not
			// trigger another rebuild on the next call.
			m_SeletTeamIndex = missionRankEmblem.SnappedItem.OrigIndex;
			SetEmblemSelect(m_SeletTeamIndex);
		}

    }

	// 미션 순위
	public void ShowMissionRankGroup( bool show )
	{
		// Shows or hides the whole mission tab.
		m_MissionRankGroup.SetActive(show);
	}

	/// <summary>
	/// Toggles only the mission menu group inside the tab, separately from ShowMissionRankGroup and
	/// ShowMissionRankScrollGroup.
	/// </summary>
	public void SetMissionRankMenuGroup( bool show )
	{
		m_MissionRankMenuGroup.SetActive(show);
	}

	/// <summary>
	/// Writes caller-supplied text into the mission update description label.
	/// </summary>
	public void SetMissionRankUpdateDesc( string text )
	{
        m_MissionRankUpdateDesc.GetComponent<SpriteText>().Text = text;
	}

	public void ShowMissionRankScrollGroup( bool show )
	{
		m_MissionRankScrollGroup.SetActive(show);
	}

	/// <summary>
	/// The group comes from the current carousel selection in m_SeletTeamIndex, while index picks
	/// the entry in that group's m_preveiwList. If the group has no dictionary entry, nothing
	/// changes.
	/// </summary>
	public void SetSelectMissionRankEmblem(int index)
	{
		MissionRankListGroup missionGroup = null;
		m_SceneManager.m_RankManager.m_MissionRank.TryGetValue((MISSION_GROUP)m_SeletTeamIndex, out missionGroup);
		if ( missionGroup != null)
		{
			// The emblem image is loaded from the AssetBundle_Texture_Icon bundle by the group's
			// m_icon name, and is set before the item lookup below.
			m_MissionEmblem.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", missionGroup.m_icon) as Texture2D);

			BItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

			ItemInfo itemInfo = null;
			// index must lie inside m_preveiwList, or the indexer throws. If the emblem UID is not
			// in the item table, the error is logged and only the title is left as it was, because
			// the image has already been replaced.
			if (itemTBL.FindFromTBL(missionGroup.m_preveiwList[(int)index].m_emblenUID, out itemInfo) == false)
			{
				Debug.LogError("SetSelectMissionRankEmblem BItemTBL ID not Exist!! ID : " + missionGroup.m_preveiwList[(int)index].m_emblenUID);
				return;
			}

			// The title is the item name that the item table holds for the entry's emblem UID.
			m_MissionEmblemTitle.GetComponent<SpriteText>().Text = itemInfo.ItemName;
		}
	}

	// Empblem 순위
	public void SetEmblemSelect(int type)
	{
		// Rebuilds the sub-type list for mission group value type, which must be in 0–12 to index
		// m_emblemType. It adds one named row per preview entry, selects row 0 through
		// SetMissionRankDefaultSelectElem, and then calls the scene manager's
		// OnMissionRankSubTypeList last.
		m_MissionRankEmblemText.GetComponent<SpriteText>().Text = m_emblemType[(int)type];

		// 리스트 비우기
		m_MissionRankSubTypeList.GetComponent<UIScrollList>().ClearList(true);

		MissionRankListGroup missionGroup = null;
		// The integer is cast back to MISSION_GROUP, the reverse of the OrigIndex cast in
		// AddEmblemList.
		m_SceneManager.m_RankManager.m_MissionRank.TryGetValue((MISSION_GROUP)type, out missionGroup);

		BItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

		ItemInfo itemInfo = null;
		for (int i = 0; i < missionGroup.m_list.Count; i++)
		{
			if (missionGroup != null)
			{
				// Each row is named after the item that the preview entry's emblem UID points to.
				// On an unknown UID the method logs and returns, which leaves the list partly
				// filled and skips both the default selection and the scene manager call.
				if (itemTBL.FindFromTBL(missionGroup.m_preveiwList[(int)i].m_emblenUID, out itemInfo) == false)
				{
					Debug.LogError("SetEmblemSelect BItemTBL ID not Exist!! ID : " + missionGroup.m_preveiwList[(int)i].m_emblenUID);
					return;
				}

				// Passing i keeps the row striping in step with the list position: even rows show
				// Board1, odd rows Board2.
				AddMissionRankSubType(i, itemInfo.ItemName);
			}
		}

		// 서브메뉴 타입 선택 디폴트
		SetMissionRankDefaultSelectElem();
		
		// 순위 작업
		m_SceneManager.OnMissionRankSubTypeList();

	}

	/// <summary>
	/// Creates one carousel item for a mission group. The group value stored as OrigIndex links the
	/// item back to m_MissionRank and m_emblemType later on.
	/// </summary>
	public void AddEmblemList(MissionRankListGroup elem)
	{
		// 메달 프리팹 만들기
		GameObject createdRankElement = UnityEngine.Object.Instantiate(Resources.Load("UI/RankScene/MissionRankEmblemElement")) as GameObject;

		// 프리팹에서 UI 붙이기
		UIListItemContainer uiListItemContainer = createdRankElement.GetComponent<UIListItemContainer>();
		// The UIInfo layout is applied to the new instance before its texture and index are set.
		UIAdjustTool uiAdjustTool = new UIAdjustTool();
		uiAdjustTool.LoadUIInfoInObject("MissionRankEmblemElement_UIInfo", uiListItemContainer.gameObject);
	    
		// 메달 이미지 불러오기
		uiListItemContainer.GetElement("EmblemButton").gameObject.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", elem.m_icon) as Texture2D);
		
		// For example, a group whose integer value is 3 gets OrigIndex 3. Snapping to it makes
		// Update call SetEmblemSelect(3), which shows m_emblemType[3].
		uiListItemContainer.OrigIndex = (int)elem.m_group;

		UIButton button = uiListItemContainer.transform.GetComponentInChildren(typeof(UIButton)) as UIButton;

		// 위드 서브 타입에 만들어진 프리팹 넣기
		m_MissionRankEmblemList.GetComponent<UIScrollList>().AddItem(uiListItemContainer);
	}

	/// <summary>
	/// Appends one sub-type row with the given caption. index only chooses the background board,
	/// and the row's layout comes from the UIInfo data and then from the in-scene template.
	/// </summary>
	public void AddMissionRankSubType(int index, string text )
	{
		// 프리팹 만들기
		GameObject createdRankElement = UnityEngine.Object.Instantiate(Resources.Load("UI/RankScene/MissionRankSubTypePrefab")) as GameObject;

		// 프리팹에서 UI 붙이기
		UIListItemContainer uiListItemContainer = createdRankElement.GetComponent<UIListItemContainer>();
		// Layout from the UIInfo file is applied first. The template copy below then overrides
		// positions and sizes for the listed elements.
		UIAdjustTool uiAdjustTool = new UIAdjustTool();
		uiAdjustTool.LoadUIInfoInObject("MissionRankSubTypePrefab_UIInfo", uiListItemContainer.gameObject);

		// Only the name label carries text; the boards and the select highlight are images.
		uiListItemContainer.GetTextElement("MissionRankSubTypePrefabName").Text = text;
        // Even index shows Board1 and odd index shows Board2, so rows stripe in list order.
        if (index % 2 == 0)
        {

            uiListItemContainer.GetElement("MissionRankSubTypePrefabBoard1").gameObject.SetActive(true);
            uiListItemContainer.GetElement("MissionRankSubTypePrefabBoard2").gameObject.SetActive(false);
        }
        else
        {
            uiListItemContainer.GetElement("MissionRankSubTypePrefabBoard1").gameObject.SetActive(false);
            uiListItemContainer.GetElement("MissionRankSubTypePrefabBoard2").gameObject.SetActive(true);
        }
        // The template is switched on while its values are read. The first call to this method is
        // also where it first gets hidden, at the end.
        m_MissionRankSubTypePrefab.m_Group.SetActive(true);

		// 꼼수로 간단히 한 코드 라인
		uiListItemContainer.GetElement("MissionRankSubTypePrefabBoard1").gameObject.GetComponent<UIRadioBtn>().transform.localPosition = m_MissionRankSubTypePrefab.m_Board1.transform.localPosition;
		// Both boards are UIRadioBtn controls, and GetMissionRankSelectElem matches them against
		// the list's LastClickedControl. The select highlight is a UIButton and is copied the same
		// way.
		uiListItemContainer.GetElement("MissionRankSubTypePrefabBoard1").gameObject.GetComponent<UIRadioBtn>().width = m_MissionRankSubTypePrefab.m_Board1.GetComponent<UIRadioBtn>().width;
		uiListItemContainer.GetElement("MissionRankSubTypePrefabBoard1").gameObject.GetComponent<UIRadioBtn>().height = m_MissionRankSubTypePrefab.m_Board1.GetComponent<UIRadioBtn>().height;
		uiListItemContainer.GetElement("MissionRankSubTypePrefabBoard2").gameObject.GetComponent<UIRadioBtn>().transform.position = m_MissionRankSubTypePrefab.m_Board2.transform.localPosition;
		uiListItemContainer.GetElement("MissionRankSubTypePrefabBoard2").gameObject.GetComponent<UIRadioBtn>().width = m_MissionRankSubTypePrefab.m_Board2.GetComponent<UIRadioBtn>().width;
		uiListItemContainer.GetElement("MissionRankSubTypePrefabBoard2").gameObject.GetComponent<UIRadioBtn>().height = m_MissionRankSubTypePrefab.m_Board2.GetComponent<UIRadioBtn>().height;
		uiListItemContainer.GetElement("MissionRankSubTypePrefabSelect").gameObject.GetComponent<UIButton>().transform.position = m_MissionRankSubTypePrefab.m_Select.transform.localPosition;
		uiListItemContainer.GetElement("MissionRankSubTypePrefabSelect").gameObject.GetComponent<UIButton>().width = m_MissionRankSubTypePrefab.m_Select.GetComponent<UIButton>().width;
		uiListItemContainer.GetElement("MissionRankSubTypePrefabSelect").gameObject.GetComponent<UIButton>().height = m_MissionRankSubTypePrefab.m_Select.GetComponent<UIButton>().height;

		uiListItemContainer.GetTextElement("MissionRankSubTypePrefabName").transform.localPosition = m_MissionRankSubTypePrefab.m_Name.transform.localPosition;
		uiListItemContainer.GetTextElement("MissionRankSubTypePrefabName").characterSize = m_MissionRankSubTypePrefab.m_Name.GetComponent<SpriteText>().characterSize;

		// Hidden again before the row is added, so the template stays out of view between calls.
		m_MissionRankSubTypePrefab.m_Group.SetActive(false);

		// 위드 서브 타입에 만들어진 프리팹 넣기
		m_MissionRankSubTypeList.GetComponent<UIScrollList>().AddItem(createdRankElement);
	}

	/// <summary>
	/// Fills the own-team mission row. It uses the same two-step icon lookup as
	/// SetPointRankMyTeamData, with the team UID and name taken from the stored my-team data.
	/// </summary>
	public void SetMissionRankMyTeamData( RankElem elem )
	{
		string teamName = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;

		BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam teamData = null;
		// If either lookup fails, the error is logged and the method returns before any label
		// changes, so the previous values stay on screen.
		if (teamTBL.FindFromTBL(teamUID, out teamData) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}

		BPlayerTeamTBL playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;

		BPlayerTeam playerTeam = null;
		if (playerTeamTBL.FindFromTBL(teamData.m_Team, out playerTeam) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}

		string texturePath = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";

		UnityEngine.Material teamTexture = UnityEngine.Resources.Load(texturePath) as UnityEngine.Material;
		m_MissionRankMyTeam.m_Team.gameObject.GetComponent<UIButton>().SetMaterial(teamTexture);

        // A rank of -1 shows common string 220498; any other value is printed as a number.
        if (elem.m_rank == -1 )
        {
            BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            m_MissionRankMyTeam.m_Rank.GetComponent<SpriteText>().Text = commonStringTBL.GetString(220498);
        }
        else
        {
            m_MissionRankMyTeam.m_Rank.GetComponent<SpriteText>().Text = elem.m_rank.ToString();
        }

        // The name comes from the stored my-team data and the points from elem.
        m_MissionRankMyTeam.m_Name.GetComponent<SpriteText>().Text = teamName;
		m_MissionRankMyTeam.m_Point.GetComponent<SpriteText>().Text = elem.m_point.ToString();

		// Ranks 1 to 3 each show one icon; any other rank hides all three.
		if( elem.m_rank == 1 )
		{
			m_MissionRankMyTeam.m_Rank1Icon.SetActive(true);
			m_MissionRankMyTeam.m_Rank2Icon.SetActive(false);
			m_MissionRankMyTeam.m_Rank3Icon.SetActive(false);
		}
		else if( elem.m_rank == 2 )
		{
			m_MissionRankMyTeam.m_Rank1Icon.SetActive(false);
			m_MissionRankMyTeam.m_Rank2Icon.SetActive(true);
			m_MissionRankMyTeam.m_Rank3Icon.SetActive(false);
		}
		else if( elem.m_rank == 3 )
		{
			m_MissionRankMyTeam.m_Rank1Icon.SetActive(false);
			m_MissionRankMyTeam.m_Rank2Icon.SetActive(false);
			m_MissionRankMyTeam.m_Rank3Icon.SetActive(true);
		}
		else
		{
			m_MissionRankMyTeam.m_Rank1Icon.SetActive(false);
			m_MissionRankMyTeam.m_Rank2Icon.SetActive(false);
			m_MissionRankMyTeam.m_Rank3Icon.SetActive(false);
		}
	}

	/// <summary>
	/// Appends one mission row. It works like SetPointRankData but makes no UIAdjustTool pass; its
	/// layout is copied from the in-scene template further down, and a rank of -1 gets the common
	/// string.
	/// </summary>
	public void SetMissionRankData( int index, RankElem elem )
	{
        // Entries with team UID 0 are skipped before any instance is created.
        if (elem.m_teamUID == 0)
        {
            return;
        }

        // The instance comes from the MissionRankPrefab resource, whose child names must match the
        // strings below.
        GameObject createdRankElement = UnityEngine.Object.Instantiate(Resources.Load("UI/RankScene/MissionRankPrefab")) as GameObject;

        UIListItemContainer uiListItemContainer = createdRankElement.GetComponent<UIListItemContainer>();

        BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam teamData = null;
		// A failed team or player-team lookup logs and returns after instantiation, and the
		// instance is not added to the list.
		if (teamTBL.FindFromTBL(elem.m_teamUID, out teamData) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + elem.m_teamUID);
			return;
		}

		BPlayerTeamTBL playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;

		BPlayerTeam playerTeam = null;
		if (playerTeamTBL.FindFromTBL(teamData.m_Team, out playerTeam) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + elem.m_teamUID);
			return;
		}

		string texturePath = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";

		UnityEngine.Material teamTexture = UnityEngine.Resources.Load(texturePath) as UnityEngine.Material;

        uiListItemContainer.GetElement("MissionRankPrefabTeam").gameObject.GetComponent<UIButton>().SetMaterial(teamTexture);

        // A rank of -1 shows common string 220498; every other value is printed as a number.
        if (elem.m_rank == -1)
        {
            BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            uiListItemContainer.GetTextElement("MissionRankPrefabRank").Text = commonStringTBL.GetString(220498);
        }
        else
        {
            uiListItemContainer.GetTextElement("MissionRankPrefabRank").Text = elem.m_rank.ToString();
        }
        
        uiListItemContainer.GetTextElement("MissionRankPrefabName").Text = elem.m_teamName;
        uiListItemContainer.GetTextElement("MissionRankPrefabPoint").Text = elem.m_point.ToString();

        // Even index shows Board1 and odd index shows Board2.
        if (index % 2 == 0)
        {
            uiListItemContainer.GetElement("MissionRankPrefabBoard1").gameObject.SetActive(true);
            uiListItemContainer.GetElement("MissionRankPrefabBoard2").gameObject.SetActive(false);
        }
        else
        {
            uiListItemContainer.GetElement("MissionRankPrefabBoard1").gameObject.SetActive(false);
            uiListItemContainer.GetElement("MissionRankPrefabBoard2").gameObject.SetActive(true);
        }

        // Ranks 1 to 3 light one icon each; other ranks hide all three.
        if (elem.m_rank == 1)
        {
            uiListItemContainer.GetElement("MissionRankPrefabRank1Icon").gameObject.SetActive(true);
            uiListItemContainer.GetElement("MissionRankPrefabRank2Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("MissionRankPrefabRank3Icon").gameObject.SetActive(false);
        }
        else if (elem.m_rank == 2)
        {
            uiListItemContainer.GetElement("MissionRankPrefabRank1Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("MissionRankPrefabRank2Icon").gameObject.SetActive(true);
            uiListItemContainer.GetElement("MissionRankPrefabRank3Icon").gameObject.SetActive(false);
        }
        else if (elem.m_rank == 3)
        {
            uiListItemContainer.GetElement("MissionRankPrefabRank1Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("MissionRankPrefabRank2Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("MissionRankPrefabRank3Icon").gameObject.SetActive(true);
        }
        else
        {
            uiListItemContainer.GetElement("MissionRankPrefabRank1Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("MissionRankPrefabRank2Icon").gameObject.SetActive(false);
            uiListItemContainer.GetElement("MissionRankPrefabRank3Icon").gameObject.SetActive(false);
        }

        // The template is active only while its layout values are copied, and is hidden again
        // below.
        m_MissionRankPrefab.m_Group.SetActive(true);

        // 꼼수로 간단히 한 코드 라인
        uiListItemContainer.GetElement("MissionRankPrefabBoard1").gameObject.GetComponent<UIButton>().transform.position = m_MissionRankPrefab.m_Board1.transform.localPosition;
        // Board widths and heights come from the template, so the prefab's own sizes for these
        // elements are overwritten.
        uiListItemContainer.GetElement("MissionRankPrefabBoard1").gameObject.GetComponent<UIButton>().width = m_MissionRankPrefab.m_Board1.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("MissionRankPrefabBoard1").gameObject.GetComponent<UIButton>().height = m_MissionRankPrefab.m_Board1.GetComponent<UIButton>().height;
        uiListItemContainer.GetElement("MissionRankPrefabBoard2").gameObject.GetComponent<UIButton>().transform.position = m_MissionRankPrefab.m_Board2.transform.localPosition;
        uiListItemContainer.GetElement("MissionRankPrefabBoard2").gameObject.GetComponent<UIButton>().width = m_MissionRankPrefab.m_Board2.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("MissionRankPrefabBoard2").gameObject.GetComponent<UIButton>().height = m_MissionRankPrefab.m_Board2.GetComponent<UIButton>().height;

        // The team icon is copied as well, which the home run rows do not have. Its material, set
        // earlier, is left as it is.
        uiListItemContainer.GetElement("MissionRankPrefabTeam").gameObject.GetComponent<UIButton>().transform.position = m_MissionRankPrefab.m_Team.transform.localPosition;
        uiListItemContainer.GetElement("MissionRankPrefabTeam").gameObject.GetComponent<UIButton>().width = m_MissionRankPrefab.m_Team.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("MissionRankPrefabTeam").gameObject.GetComponent<UIButton>().height = m_MissionRankPrefab.m_Team.GetComponent<UIButton>().height;
        uiListItemContainer.GetElement("MissionRankPrefabRank1Icon").gameObject.GetComponent<UIButton>().transform.position = m_MissionRankPrefab.m_Rank1Icon.transform.localPosition;
        uiListItemContainer.GetElement("MissionRankPrefabRank1Icon").gameObject.GetComponent<UIButton>().width = m_MissionRankPrefab.m_Rank1Icon.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("MissionRankPrefabRank1Icon").gameObject.GetComponent<UIButton>().height = m_MissionRankPrefab.m_Rank1Icon.GetComponent<UIButton>().height;
        uiListItemContainer.GetElement("MissionRankPrefabRank2Icon").gameObject.GetComponent<UIButton>().transform.position = m_MissionRankPrefab.m_Rank2Icon.transform.localPosition;
        uiListItemContainer.GetElement("MissionRankPrefabRank2Icon").gameObject.GetComponent<UIButton>().width = m_MissionRankPrefab.m_Rank2Icon.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("MissionRankPrefabRank2Icon").gameObject.GetComponent<UIButton>().height = m_MissionRankPrefab.m_Rank2Icon.GetComponent<UIButton>().height;
        uiListItemContainer.GetElement("MissionRankPrefabRank3Icon").gameObject.GetComponent<UIButton>().transform.position = m_MissionRankPrefab.m_Rank3Icon.transform.localPosition;
        uiListItemContainer.GetElement("MissionRankPrefabRank3Icon").gameObject.GetComponent<UIButton>().width = m_MissionRankPrefab.m_Rank3Icon.GetComponent<UIButton>().width;
        uiListItemContainer.GetElement("MissionRankPrefabRank3Icon").gameObject.GetComponent<UIButton>().height = m_MissionRankPrefab.m_Rank3Icon.GetComponent<UIButton>().height;

        // Text elements take their position and characterSize from the template and keep the text
        // set above.
        uiListItemContainer.GetTextElement("MissionRankPrefabRank").transform.position = m_MissionRankPrefab.m_Rank.transform.localPosition;
        uiListItemContainer.GetTextElement("MissionRankPrefabRank").characterSize = m_MissionRankPrefab.m_Rank.GetComponent<SpriteText>().characterSize;
        uiListItemContainer.GetTextElement("MissionRankPrefabName").transform.position = m_MissionRankPrefab.m_Name.transform.localPosition;
        uiListItemContainer.GetTextElement("MissionRankPrefabName").characterSize = m_MissionRankPrefab.m_Name.GetComponent<SpriteText>().characterSize;
        uiListItemContainer.GetTextElement("MissionRankPrefabPoint").transform.position = m_MissionRankPrefab.m_Point.transform.localPosition;
        uiListItemContainer.GetTextElement("MissionRankPrefabPoint").characterSize = m_MissionRankPrefab.m_Point.GetComponent<SpriteText>().characterSize;

        // Hidden again before the row is added.
        m_MissionRankPrefab.m_Group.SetActive(false);

        // Appended at the end of the mission list; ClearMissionRankData removes all such rows.
        m_MissionRankList.GetComponent<UIScrollList>().AddItem(createdRankElement);
    }

	/// <summary>
	/// Empties the mission rank list, so a refill does not sit on top of older rows.
	/// </summary>
	public void ClearMissionRankData()
	{
		m_MissionRankList.GetComponent<UIScrollList>().ClearList(true);
	}

	/// <summary>
	/// The six My Point and My Rank setters write caller-formatted text into labels found in
	/// AttachUI; no conversion is done here.
	/// </summary>
	public void SetMissionRankMyPointTitle( string text )
	{
        m_MissionRankMyPointTitle.GetComponent<SpriteText>().Text = text;
	}

	public void SetMissionRankMyPointValue( string text )
	{
		m_MissionRankMyPointValue.GetComponent<SpriteText>().Text = text;
	}

	public void SetMissionRankMyPointUnit( string text )
	{
        m_MissionRankMyPointUnit.GetComponent<SpriteText>().Text = text;
	}

	public void SetMissionRankMyRankTitle( string text )
	{
        m_MissionRankMyRankTitle.GetComponent<SpriteText>().Text = text;
	}

	public void SetMissionRankMyRankValue( string text )
	{
		m_MissionRankMyRankValue.GetComponent<SpriteText>().Text = text;
	}

	public void SetMissionRankMyRankUnit( string text )
	{
        m_MissionRankMyRankUnit.GetComponent<SpriteText>().Text = text;
	}

	/// <summary>
	/// Returns the list position of the chosen sub-type row and updates the select highlights to
	/// match. For example, with three rows and a click on Board2 of row 1, it returns 1, shows row
	/// 1's highlight and hides those of rows 0 and 2.
	/// </summary>
	public int GetMissionRankSelectElem()
	{
		UIScrollList missionRankSubTypeListUIScrollList = m_MissionRankSubTypeList.GetComponent<UIScrollList>();

		// The last clicked control may belong to any row, or be null when nothing in this list has
		// been clicked.
		IUIObject lastClicked = missionRankSubTypeListUIScrollList.LastClickedControl;

		// Stays -1 unless some row owns the clicked control; if two rows matched, the later one
		// would win.
		int index = -1;
		for (int i = 0; i < missionRankSubTypeListUIScrollList.Count; ++i)
		{
			IUIListObject item = missionRankSubTypeListUIScrollList.GetItem(i);
	
			if (lastClicked != null)
			{
				// A click on either background board or on the highlight itself counts as choosing
				// that row, and that row's highlight is shown.
				if (item.transform.FindChild("MissionRankSubTypePrefabBoard1").gameObject == lastClicked.gameObject)
				{
					index = i;
					item.transform.FindChild("MissionRankSubTypePrefabSelect").gameObject.SetActive(true);
				}
				else if (item.transform.FindChild("MissionRankSubTypePrefabBoard2").gameObject == lastClicked.gameObject)
				{
					index = i;
					item.transform.FindChild("MissionRankSubTypePrefabSelect").gameObject.SetActive(true);
					
				}
				else if (item.transform.FindChild("MissionRankSubTypePrefabSelect").gameObject == lastClicked.gameObject)
				{
					index = i;
					item.transform.FindChild("MissionRankSubTypePrefabSelect").gameObject.SetActive(true);

				}
				else
				{
					// Rows that do not own the clicked control get their highlight hidden.
					item.transform.FindChild("MissionRankSubTypePrefabSelect").gameObject.SetActive(false);
				}
			}
			else
			{
				// With no click recorded, every highlight is cleared, and the fallback below
				// decides the result.
				item.transform.FindChild("MissionRankSubTypePrefabSelect").gameObject.SetActive(false);
			}
		}

		// Fallback to the list's SelectedItem, which SetMissionRankDefaultSelectElem sets to row
		// 0. With no matching click and row 0 selected, this shows row 0's highlight and returns
		// 0.
		if( index == -1 && missionRankSubTypeListUIScrollList.SelectedItem != null )
		{
			missionRankSubTypeListUIScrollList.SelectedItem.transform.FindChild("MissionRankSubTypePrefabSelect").gameObject.SetActive(true);
			return missionRankSubTypeListUIScrollList.SelectedItem.Index;
		}

		// -1 means no row matched the click and no item is selected.
		return index;
	}

	/// <summary>
	/// Expects the sub-type list to hold at least one row, because row 0 is read directly.
	/// </summary>
	public void SetMissionRankDefaultSelectElem()
	{
		UIScrollList missionRankubTypeListUIScrollList = m_MissionRankSubTypeList.GetComponent<UIScrollList>();

        // SetSelectedItem(0) is what the fallback in GetMissionRankSelectElem reads when no click
        // matches a row.
        missionRankubTypeListUIScrollList.SetSelectedItem(0);
        // Both radio boards of row 0 are then set to state 0, since either one may be the visible
        // board.
        missionRankubTypeListUIScrollList.GetItem(0).transform.FindChild("MissionRankSubTypePrefabBoard1").gameObject.GetComponent<UIRadioBtn>().SetState(0);
        missionRankubTypeListUIScrollList.GetItem(0).transform.FindChild("MissionRankSubTypePrefabBoard2").gameObject.GetComponent<UIRadioBtn>().SetState(0);
    }

	// Event 순위
	public void ShowEventRankGroup( bool show )
	{
		// Shows or hides only the event tab; the other tabs are not touched here.
		m_EventRankGroup.SetActive(show);
	}
}
