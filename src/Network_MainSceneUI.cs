/*
 * Drives the network ranking screen. It fills the overall and personal ranking lists, shows the
 * player's own rank and the reset and renew countdowns, and runs the exhibition-match, search,
 * search-result, rank-reward and reward-check popups. Initialize must run first: AttachUI looks up
 * every scene object once, stores it in a field, sets the localized labels and hides the popups. A
 * manager then calls the public methods to push data in. Rows are built from a prefab, and the
 * click-lookup methods turn a pressed match button back into a row index for the exhibition popup.
 * m_myRank, m_CurRange and m_SeasonType are shared between SetMyTeamRanking and the reward-check
 * popup, so the popup's pyramid, range text, reward item and "can get" label all come from the
 * same state.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds the scene object references found by AttachUI. Every public method dereferences those
/// fields, so calling anything before Initialize fails with a null reference.
/// </summary>
public class Network_MainSceneUI
{
	/// <summary>
	/// The overall list's group, scroll list and slider. The slider starts hidden and InsertElement
	/// shows it once the first row is added.
	/// </summary>
	public GameObject RankingListBoardGroup;
	public GameObject RankingBoardList;
	public GameObject NetworkRankListSlider;
	/// <summary>
	/// The personal ("my rank") counterparts of the three fields above. The group starts hidden and
	/// ToggleRankList swaps it with the overall group.
	/// </summary>
	public GameObject MyRankingListBoardGroup;
	public GameObject MyRankingBoardList;
	public GameObject MyNetworkRankListSlider;
	GameObject NetworkRanking_Elem;

	GameObject MyTeamRankingName;
	GameObject MyTeamRankingRank;
	GameObject MyTeamRankingRecord;
	GameObject MyTeamRankingTeam;
	GameObject MyTeamRate;
	GameObject ExhibitionMatchPopup;
	GameObject ExhibitionMatchUp_Name;
	GameObject ExhibitionMatchUp_Rank;
	GameObject ExhibitionMatchUp_Record;
	GameObject ExhibitionMatchUp_Team;
	GameObject RemainTime_Clear;
	GameObject RemainTime_Renew;
	GameObject BattleTicketCount;
	BCommonStringTBL CommonStringTBL;
	GameObject SearchResultPopup;
	GameObject SearchResult_Elem_Name;
	GameObject SearchResult_Elem_Rank;
	GameObject SearchResult_Elem_Record;
	GameObject SearchResult_Elem_Team;
	GameObject SearchResult_Elem_MatchBtn;
	GameObject RewardCheckPopup;
	GameObject RewardCheckPopup_CurRank;
	GameObject RewardCheckPopup_ItemIcon;
	GameObject RewardCheckPopup_ItemName;
	GameObject RewardCheckPopup_ItemCount;
	GameObject RewardCheckPopup_ItemCountBack;
	GameObject RewardCheckPopup_SelectRank;
	GameObject RewardCheckPopup_CanGet;

	GameObject RewardUpButton;
	GameObject RewardDownButton;

	GameObject SearchPopup;
	GameObject Search_TeamName;

	GameObject RewardPopup;
	GameObject RankRewardPopup_Rank;
	GameObject RankRewardPopup_RewardName;
	GameObject RankRewardPopup_ItemIcon;
	GameObject RankRewardPopup_RewardCount;
	GameObject RankRewardPopup_RewardCountBack;

	GameObject SearchPopup_RandomBtn;
	GameObject SearchPopup_CancelBtn;
	GameObject SearchPopup_CancelBtn2;


	/// <summary>
	/// Records which mode the search popup was last opened in. It is written only when
	/// ActiveSearchPopup opens the popup, so it keeps its value after the popup is closed.
	/// </summary>
	public bool m_bSearchPopupExhibition = false;
	/// <summary>
	/// The ten pyramid markers for the reward-check popup, found as "pyramid1" to "pyramid10".
	/// SetRewardCheckPopup_Range shows exactly one of them at a time.
	/// </summary>
	GameObject[] pyramid = new GameObject[10];

	/// <summary>
	/// The reward range row shown in the reward-check popup, kept within 0 to 9 by the up and down
	/// button enabling in SetRewardCheckPopup_Range.
	/// </summary>
	int m_CurRange = 0;
	/// <summary>
	/// The player's rank, or -1 while no positive rank has been given. It is set only when
	/// SetMyTeamRanking receives a rank above 0, so a later unranked call leaves the old value in
	/// place.
	/// </summary>
	int m_myRank = -1;
	/// <summary>
	/// Selects which reward columns SetRewardCheckPopup_Range reads: 1 for Item_1/Value_1, 2 for
	/// Item_2/Value_2. Any other value selects neither.
	/// </summary>
	byte m_SeasonType = 0;

	void Start()
	{

	}

	public void Initialize()
	{
		// Loads the saved UI layout info before AttachUI looks up and labels the scene objects.
		UIAdjustTool uiAdjustTool = new UIAdjustTool();

		uiAdjustTool.LoadUIInfo();

		AttachUI();


	}

	/// <summary>
	/// GameObject.Find only returns active objects. That is why every object is looked up here
	/// while the scene is still in its default state, and only hidden afterwards with
	/// SetActive(false). A later Find for an object already hidden here would return null.
	/// </summary>
	void AttachUI()
	{
		RankingListBoardGroup = GameObject.Find("RankingListBoardGroup");
		RankingBoardList = GameObject.Find("NetworkRankList");
		NetworkRankListSlider = GameObject.Find("NetworkRankListSlider");
		// Both sliders stay hidden until InsertElement or InsertMyRankElement adds a row to the
		// matching list.
		NetworkRankListSlider.SetActive(false);


		MyRankingListBoardGroup = GameObject.Find("RankingListBoardGroup_My");
		MyRankingBoardList = GameObject.Find("MyNetworkRankList");
		MyNetworkRankListSlider = GameObject.Find("MyNetworkRankListSlider");
		MyNetworkRankListSlider.SetActive(false);


		// The personal list group is hidden only after its list and slider have been found,
		// because Find cannot reach them once the group is inactive.
		MyRankingListBoardGroup.SetActive(false);

		NetworkRanking_Elem = GameObject.Find("MyNetworkRanking_Elem");
		MyTeamRankingName = GameObject.Find("MyRankingName");
		MyTeamRankingRank = GameObject.Find("MyRankingRank");
		MyTeamRankingRecord = GameObject.Find("MyRankingRecord");
		MyTeamRankingTeam = GameObject.Find("MyRankingTeam");
		MyTeamRate = GameObject.Find("MyTeamRate");
		BattleTicketCount = GameObject.Find("BattleTicketCount");




		ExhibitionMatchPopup = GameObject.Find("ExhibitionMatchPopup");
		ExhibitionMatchUp_Name = GameObject.Find("ExhibitionMatchUp_Name");
		ExhibitionMatchUp_Rank = GameObject.Find("ExhibitionMatchUp_Rank");
		ExhibitionMatchUp_Record = GameObject.Find("ExhibitionMatchUp_Record");
		ExhibitionMatchUp_Team = GameObject.Find("ExhibitionMatchUp_Team");


		SearchResultPopup = GameObject.Find("SearchResultPopup");
		SearchResult_Elem_Name = GameObject.Find("SearchResult_Elem_Name");
		SearchResult_Elem_Rank = GameObject.Find("SearchResult_Elem_Rank");
		SearchResult_Elem_Record = GameObject.Find("SearchResult_Elem_Record");
		SearchResult_Elem_Team = GameObject.Find("SearchResult_Elem_Team");
		SearchResult_Elem_MatchBtn = GameObject.Find("SearchResult_Elem_MatchBtn");


		RemainTime_Clear = GameObject.Find("RemainTime_Clear");
		RemainTime_Renew = GameObject.Find("RemainTime_Renew");

		RewardCheckPopup = GameObject.Find("RewardCheckPopup");

		// Looks up "pyramid1" through "pyramid10" into indices 0 to 9. Each marker is hidden right
		// after it is found; SetRewardCheckPopup_Range turns one back on later.
		for (int i = 1; i <= 10; ++i)
		{
			pyramid[i - 1] = GameObject.Find("pyramid" + i.ToString());
			pyramid[i - 1].SetActive(false);
		}

		SearchPopup = GameObject.Find("SearchPopup");
		Search_TeamName = GameObject.Find("Search_TeamName");


		RewardPopup = GameObject.Find("RankRewardPopup");
		RankRewardPopup_Rank = GameObject.Find("RankRewardPopup_Rank");
		RankRewardPopup_RewardName = GameObject.Find("RankRewardPopup_RewardName");
		RankRewardPopup_ItemIcon = GameObject.Find("RankRewardPopup_ItemIcon");
		RankRewardPopup_RewardCount = GameObject.Find("RankRewardPopup_RewardCount");
		RankRewardPopup_RewardCountBack = GameObject.Find("RankRewardPopup_ItemCountBack");

		// The common string table supplies all label text in this class. Every GetString call
		// below reads a string from it by numeric id.
		CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		GameObject.Find("BattleTicketText").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220818);
		GameObject.Find("BattleTicketCounName").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220819);
		GameObject.Find("BattleTicketChargeBtn").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220801);


		GameObject.Find("ExhibitionModeEnter").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220820);
		GameObject.Find("ExhibitionMatchPopup_OKBtn").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220340);
		GameObject.Find("ExhibitionMatchPopup_CancelBtn").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220341);

		GameObject.Find("Search_Title").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220823);
		GameObject.Find("SearchPopup_SearchBtn").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220824);

		SearchPopup_RandomBtn = GameObject.Find("SearchPopup_RandomBtn");
		SearchPopup_RandomBtn.GetComponent<UIButton>().Text = CommonStringTBL.GetString(220825);
		SearchPopup_CancelBtn = GameObject.Find("SearchPopup_CancelBtn");
		SearchPopup_CancelBtn.GetComponent<UIButton>().Text = CommonStringTBL.GetString(220560);
		SearchPopup_CancelBtn2 = GameObject.Find("SearchPopup_CancelBtn2");
		SearchPopup_CancelBtn2.GetComponent<UIButton>().Text = CommonStringTBL.GetString(220560);
		GameObject.Find("RankRewardPopup_Title").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220830);
		GameObject.Find("RankRewardPopup_RankTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220831);
		GameObject.Find("RankRewardPopup_Rank_").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220642);
		GameObject.Find("RankRewardPopup_RewardTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220832);
		GameObject.Find("RankRewardPopup_Notice").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220833);
		GameObject.Find("RankRewardPopup_OKBtn").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220562);
		GameObject.Find("SearchResultPopup_OKBtn").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220562);

		GameObject.Find("RewardCheckPopup_Title").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220817);
		GameObject.Find("RewardCheckPopup_CurRankTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220850);
		GameObject.Find("RewardCheckPopup_ItemTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220687);
		GameObject.Find("RewardCheckPopup_SelectRankTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220828);

		// The string is formatted with an empty argument, so this label shows only the template's
		// fixed text. RewardCheckPopup_CurRank uses the same template with the actual rank.
		GameObject.Find("RewardCheckPopup_SelectRank_").GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220852), string.Empty);

		RewardCheckPopup_CurRank = GameObject.Find("RewardCheckPopup_CurRank");
		RewardCheckPopup_ItemIcon = GameObject.Find("RewardCheckPopup_ItemIcon");
		RewardCheckPopup_ItemName = GameObject.Find("RewardCheckPopup_ItemName");
		RewardCheckPopup_ItemCount = GameObject.Find("RewardCheckPopup_ItemCount");
		RewardCheckPopup_ItemCountBack = GameObject.Find("RewardCheckPopup_ItemCountBack");
		RewardCheckPopup_SelectRank = GameObject.Find("RewardCheckPopup_SelectRank");

		RewardUpButton = GameObject.Find("RewardUpButton");
		RewardDownButton = GameObject.Find("RewardDownButton");
		RewardCheckPopup_CanGet = GameObject.Find("RewardCheckPopup_CanGet");

		GameObject.Find("ExhibitionMatchPopup_Title").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220820);
		GameObject.Find("ExhibitionMatchPopup_Desc2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220900);


		// The popups are hidden together at the end, after their child objects were found and
		// labelled above. Moving these lines earlier would make the child lookups return null.
		RewardPopup.SetActive(false);
		SearchPopup.SetActive(false);
		RewardCheckPopup.SetActive(false);
		SearchResultPopup.SetActive(false);
		ExhibitionMatchPopup.SetActive(false);

		// The team icon and rate icon stay hidden until SetMyTeamRanking finds the team in both
		// tables.
		MyTeamRankingTeam.SetActive(false);
		MyTeamRate.SetActive(false);

		GameObject.Find("RemainTime_Clear_Title").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220626);
		GameObject.Find("RemainTime_Clear_Title2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220860);

		GameObject.Find("RemainTime_Renew_Title").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220924);
		GameObject.Find("RemainTime_Renew_Title2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220861);

		GameObject.Find("BattleModeTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220858);
		GameObject.Find("ChallengeModeTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220859);

		GameObject.Find("BattleRankingButton").GetComponent<UIRadioBtn>().Text = CommonStringTBL.GetString(220810);
		// The challenge ranking radio button is made non-interactive but still receives its label.
		GameObject.Find("ChallengeRankingButton").GetComponent<UIRadioBtn>().controlIsEnabled = false;
		GameObject.Find("ChallengeRankingButton").GetComponent<UIRadioBtn>().Text = CommonStringTBL.GetString(220811);

		GameObject.Find("RankingBtn_title2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220815);

		GameObject.Find("SearchBtn").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220816);
		GameObject.Find("RewardCheckBtn").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220817);

		// The search team-name field starts out showing the same string as the search button.
		SetSearchTeamName(CommonStringTBL.GetString(220824));

		GameObject.Find("TicektInfoText").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220898);
		GameObject.Find("RankDropText").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220812);
		GameObject.Find("RankingBtn_title").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220626);



	}

	public void SetBattleTicketCount(int count)
	{
		BattleTicketCount.GetComponent<SpriteText>().Text = count.ToString();
	}

	/// <summary>
	/// Fills the "my ranking" panel and updates the reward-check state in the same pass. With rank
	/// 12, the rank label shows 12, the record is shown, the reward range is set to the table row
	/// containing 12, and m_myRank becomes 12. With rank 0 or below, the panel shows "-" and "0",
	/// the range jumps to row 9, and m_myRank is left as it was. m_SeasonType is stored first so
	/// the range calls read the new season's reward columns.
	/// </summary>
	public void SetMyTeamRanking(int rank, string teamname, uint team, int record, int teamRate, byte SeasonType)
	{
		m_SeasonType = SeasonType;

		if (rank > 0)
		{
			MyTeamRankingRank.GetComponent<SpriteText>().Text = rank.ToString();
			MyTeamRankingRecord.GetComponent<SpriteText>().Text = record.ToString();

			RewardCheckPopup_CurRank.GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220852), rank.ToString());
			SetRewardCheckPopup_Range_ByRank(rank);
			m_myRank = rank;
		}
		else
		{
			MyTeamRankingRank.GetComponent<SpriteText>().Text = "-";
			MyTeamRankingRecord.GetComponent<SpriteText>().Text = "0";
			RewardCheckPopup_CurRank.GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220852), "-");
			SetRewardCheckPopup_Range(9);
		}
		MyTeamRankingName.GetComponent<SpriteText>().Text = teamname;

		// The team id is looked up in the team table as given; the insert methods convert their
		// team value through Utility.GetTeamUID first. If either lookup fails, the method returns
		// after the text is filled, so the team and rate icons stay hidden if they were never
		// shown.
		BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam tbTeam = null;

		if (teamTbl.FindFromTBL(team, out tbTeam) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + team);
			return;
		}

		BPlayerTeamTBL playerteamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;

		BPlayerTeam pt = null;

		if (playerteamTbl.FindFromTBL(tbTeam.m_Team, out pt) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team);
			return;
		}

		// Builds the team icon material path from the table entry. An initial icon value "A" loads
		// "UITexture/Materials/A_mat" from Resources.
		string texname = "UITexture/Materials/" + pt.m_InitialIcon + "_mat";
		Material octaneMaterial = (Resources.Load(texname) as Material);

		MyTeamRankingTeam.SetActive(true);
		MyTeamRankingTeam.GetComponent<UIButton>().SetMaterial(octaneMaterial);


		MyTeamRate.SetActive(true);
		// The panel's rate icon comes from Utility.GetTeamRateIcon. The list rows and search
		// result use GetTeamRateIcon_Level instead.
		string teamRateIcon = Utility.GetTeamRateIcon(teamRate);
		MyTeamRate.GetComponent<UIButton>().SetTexture(Resources.Load(teamRateIcon) as Texture2D);
	}

	/// <summary>
	/// Builds one row for the overall ranking list and appends it, so rows appear in call order.
	/// bDark picks the row background and bMe marks the player's own row. The row's match button is
	/// wired to call OnRankingMatchBtn on the given manager.
	/// </summary>
	public void InsertElement(int rank, string teamname, uint team, int record, uint teamRating,
		 Network_MainSceneManager Manager, bool bDark, bool bMe)
	{
		NetworkRankListSlider.SetActive(true);
		// Converts the team value into a team-table id within the player-base group before the
		// lookup below.
		uint unitTeam = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)team);


		// Each row is a fresh instance of the "UI/NetworkRanking_Elem" prefab, with the saved
		// layout info applied to it before its texts are set.
		GameObject ElemInfo = UnityEngine.Object.Instantiate(Resources.Load("UI/NetworkRanking_Elem")) as GameObject;
		UIAdjustTool uiAdjustTool = new UIAdjustTool();

		uiAdjustTool.LoadUIInfoInObject("NetworkRanking_Elem_UIInfo", ElemInfo);
		UIListItemContainer Elem = ElemInfo.GetComponent<UIListItemContainer>();

		Elem.GetTextElement("RankingRank").Text = rank.ToString();
		Elem.GetTextElement("RankingName").Text = teamname;
		Elem.GetTextElement("RankingRecord").Text = record.ToString();


		BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam tbTeam = null;

		// On either failed table lookup the method returns before AddItem, so the row is not added
		// to the list.
		if (teamTbl.FindFromTBL(unitTeam, out tbTeam) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + unitTeam);
			return;
		}

		BPlayerTeamTBL playerteamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;

		BPlayerTeam pt = null;

		if (playerteamTbl.FindFromTBL(tbTeam.m_Team, out pt) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team);
			return;
		}

		string texname = "UITexture/Materials/" + pt.m_InitialIcon + "_mat";
		Material octaneMaterial = (Resources.Load(texname) as Material);

		// The method name and target script tell the button what to call on click. The manager can
		// then use GetListLastClick to learn which row was pressed.
		Elem.GetElement("RankingTeam").gameObject.GetComponent<UIButton>().SetMaterial(octaneMaterial);
		((IUIObject)Elem.GetElement("RankingMatchBtn")).gameObject.GetComponent<UIButton>().methodToInvoke = "OnRankingMatchBtn";
		((IUIObject)Elem.GetElement("RankingMatchBtn")).gameObject.GetComponent<UIButton>().scriptWithMethodToInvoke = Manager;
		// The click sound is attached only when an "Eff_OK" object is active in the scene;
		// otherwise the button keeps its default sound.
		GameObject Eff_OK = GameObject.Find("Eff_OK");
		if (Eff_OK)
		{
			((IUIObject)Elem.GetElement("RankingMatchBtn")).gameObject.GetComponent<UIButton>().soundOnClick = Eff_OK.audio;
		}

		// The player's own row keeps its "my team" marker and has its match button disabled. Every
		// other row hides the marker and keeps the button enabled.
		if (bMe)
		{
			((IUIObject)Elem.GetElement("RankingMatchBtn")).gameObject.GetComponent<UIButton>().controlIsEnabled = false;
		}
		else
		{
			((IUIObject)Elem.GetElement("RankingMyTeam")).gameObject.SetActive(false);
		}

		// bDark hides RankingBack so RankingBack2 shows; otherwise the reverse. Passing
		// alternating values gives striped rows.
		if (bDark)
		{
			((IUIObject)Elem.GetElement("RankingBack")).gameObject.SetActive(false);
		}
		else
		{
			((IUIObject)Elem.GetElement("RankingBack2")).gameObject.SetActive(false);
		}



		// Only ranks 1 to 3 get a medal icon, and each of these three branches turns on just its
		// own icon. Any other rank, including 0 or negative, hides all three.
		if (rank == 1)
		{
			((IUIObject)Elem.GetElement("Rank1Icon")).gameObject.SetActive(true);
			((IUIObject)Elem.GetElement("Rank2Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank3Icon")).gameObject.SetActive(false);
		}
		else if (rank == 2)
		{
			((IUIObject)Elem.GetElement("Rank1Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank2Icon")).gameObject.SetActive(true);
			((IUIObject)Elem.GetElement("Rank3Icon")).gameObject.SetActive(false);
		}
		else if (rank == 3)
		{
			((IUIObject)Elem.GetElement("Rank1Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank2Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank3Icon")).gameObject.SetActive(true);
		}
		else
		{
			((IUIObject)Elem.GetElement("Rank1Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank2Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank3Icon")).gameObject.SetActive(false);
		}

		string teamRateIcon = Utility.GetTeamRateIcon_Level((int)teamRating);
		Elem.GetElement("RankingTeamRate").gameObject.GetComponent<UIButton>().SetTexture(Resources.Load(teamRateIcon) as Texture2D);

		// AddItem appends at the end, so a row's index in the scroll list is its position in the
		// order of insert calls.
		RankingBoardList.GetComponent<UIScrollList>().AddItem(ElemInfo);
	}

	/// <summary>
	/// Builds a row the same way as InsertElement but adds it to the personal list and shows that
	/// list's slider. GetListLastClick_MyRank maps clicks in this list back to indices.
	/// </summary>
	public void InsertMyRankElement(int rank, string teamname, uint team, int record, uint teamRating,
		Network_MainSceneManager Manager, bool bDark, bool bMe)
	{
		MyNetworkRankListSlider.SetActive(true);
		uint unitTeam = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)team);



		GameObject ElemInfo = UnityEngine.Object.Instantiate(Resources.Load("UI/NetworkRanking_Elem")) as GameObject;
		UIAdjustTool uiAdjustTool = new UIAdjustTool();

		uiAdjustTool.LoadUIInfoInObject("NetworkRanking_Elem_UIInfo", ElemInfo);
		UIListItemContainer Elem = ElemInfo.GetComponent<UIListItemContainer>();

		Elem.GetTextElement("RankingRank").Text = rank.ToString();
		Elem.GetTextElement("RankingName").Text = teamname;
		Elem.GetTextElement("RankingRecord").Text = record.ToString();


		BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam tbTeam = null;

		if (teamTbl.FindFromTBL(unitTeam, out tbTeam) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + unitTeam);
			return;
		}

		BPlayerTeamTBL playerteamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;

		BPlayerTeam pt = null;

		if (playerteamTbl.FindFromTBL(tbTeam.m_Team, out pt) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team);
			return;
		}

		string texname = "UITexture/Materials/" + pt.m_InitialIcon + "_mat";
		Material octaneMaterial = (Resources.Load(texname) as Material);

		Elem.GetElement("RankingTeam").gameObject.GetComponent<UIButton>().SetMaterial(octaneMaterial);
		((IUIObject)Elem.GetElement("RankingMatchBtn")).gameObject.GetComponent<UIButton>().methodToInvoke = "OnRankingMatchBtn";
		((IUIObject)Elem.GetElement("RankingMatchBtn")).gameObject.GetComponent<UIButton>().scriptWithMethodToInvoke = Manager;
		GameObject Eff_OK = GameObject.Find("Eff_OK");
		if (Eff_OK)
		{
			((IUIObject)Elem.GetElement("RankingMatchBtn")).gameObject.GetComponent<UIButton>().soundOnClick = Eff_OK.audio;
		}

		if (bMe)
		{
			((IUIObject)Elem.GetElement("RankingMatchBtn")).gameObject.GetComponent<UIButton>().controlIsEnabled = false;
		}
		else
		{
			((IUIObject)Elem.GetElement("RankingMyTeam")).gameObject.SetActive(false);
		}

		if (bDark)
		{
			((IUIObject)Elem.GetElement("RankingBack")).gameObject.SetActive(false);
		}
		else
		{
			((IUIObject)Elem.GetElement("RankingBack2")).gameObject.SetActive(false);
		}



		if (rank == 1)
		{
			((IUIObject)Elem.GetElement("Rank1Icon")).gameObject.SetActive(true);
			((IUIObject)Elem.GetElement("Rank2Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank3Icon")).gameObject.SetActive(false);
		}
		else if (rank == 2)
		{
			((IUIObject)Elem.GetElement("Rank1Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank2Icon")).gameObject.SetActive(true);
			((IUIObject)Elem.GetElement("Rank3Icon")).gameObject.SetActive(false);
		}
		else if (rank == 3)
		{
			((IUIObject)Elem.GetElement("Rank1Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank2Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank3Icon")).gameObject.SetActive(true);
		}
		else
		{
			((IUIObject)Elem.GetElement("Rank1Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank2Icon")).gameObject.SetActive(false);
			((IUIObject)Elem.GetElement("Rank3Icon")).gameObject.SetActive(false);
		}
		string teamRateIcon = Utility.GetTeamRateIcon_Level((int)teamRating);
		Elem.GetElement("RankingTeamRate").gameObject.GetComponent<UIButton>().SetTexture(Resources.Load(teamRateIcon) as Texture2D);
		
		MyRankingBoardList.GetComponent<UIScrollList>().AddItem(ElemInfo);
	}

	/// <summary>
	/// Returns the index of the overall-list row whose "RankingMatchBtn" child is the list's last
	/// clicked control. For example, a click on the third row's match button gives 2. It returns -1
	/// when nothing has been clicked or the last click was not on a match button.
	/// </summary>
	public int GetListLastClick()
	{
		UIScrollList list = RankingBoardList.GetComponent<UIScrollList>();
		IUIObject lastControl = list.LastClickedControl;

		if (lastControl != null)
		{
			for (int i = 0; i < list.Count; i++)
			{

				IUIListObject item = list.GetItem(i);

				// Rows are matched by comparing GameObjects, so each row must keep a child named
				// "RankingMatchBtn", as the prefab used by the insert methods has.
				if (item.transform.FindChild("RankingMatchBtn").gameObject == lastControl.gameObject)
				{
					return i;
				}

			}
		}

		return -1;
	}


	/// <summary>
	/// Same lookup as GetListLastClick, but over the personal list. Its indices must be passed to
	/// ActiveExhibitionMatchPopup with bMy set to true.
	/// </summary>
	public int GetListLastClick_MyRank()
	{
		UIScrollList list = MyRankingBoardList.GetComponent<UIScrollList>();
		IUIObject lastControl = list.LastClickedControl;

		if (lastControl != null)
		{
			for (int i = 0; i < list.Count; i++)
			{

				IUIListObject item = list.GetItem(i);

				if (item.transform.FindChild("RankingMatchBtn").gameObject == lastControl.gameObject)
				{
					return i;
				}

			}
		}

		return -1;
	}

	/// <summary>
	/// Shows or hides the exhibition-match popup. When showing, it copies the opponent's name,
	/// rank, record, team material and rate texture from row idx of the overall list, or of the
	/// personal list when bMy is true. idx must be a valid row, such as a non-negative result of
	/// the matching GetListLastClick method.
	/// </summary>
	public void ActiveExhibitionMatchPopup(bool bActive, int idx, bool bMy = false)
	{
		ExhibitionMatchPopup.SetActive(bActive);
		if (bActive)
		{
			UIScrollList l;

			if(bMy)
			{
				l = MyRankingBoardList.GetComponent<UIScrollList>();
			}
			else 
			{
				l= RankingBoardList.GetComponent<UIScrollList>();
			}
			IUIListObject Elem = l.GetItem(idx);

			string name = Elem.transform.FindChild("RankingName").GetComponent<SpriteText>().Text;
			string rank = Elem.transform.FindChild("RankingRank").GetComponent<SpriteText>().Text;
			string record = Elem.transform.FindChild("RankingRecord").GetComponent<SpriteText>().Text;


			ExhibitionMatchUp_Name.GetComponent<SpriteText>().Text = name;
			ExhibitionMatchUp_Rank.GetComponent<SpriteText>().Text = rank;
			ExhibitionMatchUp_Record.GetComponent<SpriteText>().Text = record;

			// The team icon reuses the row's shared material, so no new material is loaded.
			ExhibitionMatchUp_Team.GetComponent<UIButton>().SetMaterial(Elem.transform.FindChild("RankingTeam").GetComponent<UIButton>().renderer.sharedMaterial);

			// The description template is formatted with the opponent's name as its single
			// argument.
			string str1 = string.Format(CommonStringTBL.GetString(220826), name);


			GameObject.Find("ExhibitionMatchPopup_Desc").GetComponent<SpriteText>().Text = str1;

			// The rate icon is carried over as the texture in the row material's "_MainTex" slot.
			Texture t = Elem.transform.FindChild("RankingTeamRate").GetComponent<UIButton>().renderer.sharedMaterial.GetTexture("_MainTex");

			GameObject.Find("ExhibitionMatchUp_TeamRate").GetComponent<UIButton>().SetTexture(t as Texture2D);
		}

	}

	/// <summary>
	/// Writes the ranking reset countdown. When day is above 0, the first template gets day, hour
	/// and minute, and seconds are dropped. Otherwise the second template gets hour, minute and
	/// second. For example, (2, 5, 30, 10) gives the arguments "2","5","30", and (0, 0, 4, 9) gives
	/// "0","4","9". Negative values are not clamped here and are passed into the text as they are.
	/// </summary>
	public void SetRankingClearTime(int day, int hour, int min, int sec)
	{
		if (day > 0)
		{
			string str1 = string.Format(CommonStringTBL.GetString(220821), day.ToString(), hour.ToString(), min.ToString());

			RemainTime_Clear.GetComponent<SpriteText>().Text = str1;
			return;
		}
		else if (hour > 0)
		{
			string str1 = string.Format(CommonStringTBL.GetString(220822), hour.ToString(), min.ToString(), sec.ToString());


			RemainTime_Clear.GetComponent<SpriteText>().Text = str1;
			return;
		}
		else if (min > 0)
		{
			string str1 = string.Format(CommonStringTBL.GetString(220822), hour.ToString(), min.ToString(), sec.ToString());


			RemainTime_Clear.GetComponent<SpriteText>().Text = str1;
			return;
		}

		string str2 = string.Format(CommonStringTBL.GetString(220822), hour.ToString(), min.ToString(), sec.ToString());


		RemainTime_Clear.GetComponent<SpriteText>().Text = str2;

	}

	/// <summary>
	/// Writes the renew countdown with the same template choice as SetRankingClearTime. Each part
	/// is clamped to 0 first, so a countdown that has passed zero, such as (0, 0, -1, -5), shows
	/// "0","0","0".
	/// </summary>
	public void SetRankingRenewTime(int day, int hour, int min, int sec)
	{
		if (day < 0)
		{
			day = 0;
		}

		if (hour < 0)
		{
			hour = 0;
		}

		if (min < 0)
		{
			min = 0;
		}

		if (sec < 0)
		{
			sec = 0;
		}


		if (day > 0)
		{
			string str1 = string.Format(CommonStringTBL.GetString(220821), day.ToString(), hour.ToString(), min.ToString());

			RemainTime_Renew.GetComponent<SpriteText>().Text = str1;
			return;
		}
		else if (hour > 0)
		{
			string str1 = string.Format(CommonStringTBL.GetString(220822), hour.ToString(), min.ToString(), sec.ToString());


			RemainTime_Renew.GetComponent<SpriteText>().Text = str1;
			return;
		}
		else if (min > 0)
		{
			string str1 = string.Format(CommonStringTBL.GetString(220822), hour.ToString(), min.ToString(), sec.ToString());


			RemainTime_Renew.GetComponent<SpriteText>().Text = str1;
			return;
		}

		string str2 = string.Format(CommonStringTBL.GetString(220822), hour.ToString(), min.ToString(), sec.ToString());


		RemainTime_Renew.GetComponent<SpriteText>().Text = str2;
	}

	/// <summary>
	/// Fills the exhibition-match popup from the search-result popup instead of a list row. It
	/// reads those labels with GameObject.Find, so the search-result popup must still be active
	/// when this is called with true.
	/// </summary>
	public void ActiveSearchResultExhibitionMatchPopup(bool bActive)
	{
		ExhibitionMatchPopup.SetActive(bActive);
		if (bActive)
		{
			UIScrollList l = RankingBoardList.GetComponent<UIScrollList>();

			string name = GameObject.Find("SearchResult_Elem_Name").GetComponent<SpriteText>().Text;
			string rank = GameObject.Find("SearchResult_Elem_Rank").GetComponent<SpriteText>().Text;
			string record = GameObject.Find("SearchResult_Elem_Record").GetComponent<SpriteText>().Text;

			ExhibitionMatchUp_Name.GetComponent<SpriteText>().Text = name;
			ExhibitionMatchUp_Rank.GetComponent<SpriteText>().Text = rank;
			ExhibitionMatchUp_Record.GetComponent<SpriteText>().Text = record;

			ExhibitionMatchUp_Team.GetComponent<UIButton>().SetMaterial(
				GameObject.Find("SearchResult_Elem_Team").GetComponent<UIButton>().renderer.sharedMaterial);


			// Here the rate icon is copied as the whole material, while ActiveExhibitionMatchPopup
			// copies only the "_MainTex" texture.
			GameObject.Find("ExhibitionMatchUp_TeamRate").GetComponent<UIButton>().SetMaterial(
				GameObject.Find("SearchResult_Elem_TeamRate").GetComponent<UIButton>().renderer.sharedMaterial);


			string str1 = string.Format(CommonStringTBL.GetString(220826), name);


			GameObject.Find("ExhibitionMatchPopup_Desc").GetComponent<SpriteText>().Text = str1;
		}

	}





	/// <summary>
	/// Shows or hides the search-result popup and, when showing, fills it from one searched team.
	/// The popup is activated first because its child labels are found with GameObject.Find, which
	/// skips inactive objects.
	/// </summary>
	public void ActiveSearchResultPopup(bool bActive, string teamName = null,
		 int nGameIndex = 0, byte btTeamUID = 0, byte btTeamRating = 0, int nBattleRanking = 0, int nBattlePoint = 0)
	{
		SearchResultPopup.SetActive(bActive);

		if (bActive)
		{
			// The team byte is converted to a team-table id within the player-base group, as in
			// the list insert methods.
			uint uperUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)(int)btTeamUID);

			GameObject.Find("SearchResult_Elem_Name").GetComponent<SpriteText>().Text = teamName;


			BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

			BTeam tbTeam = null;

			// A failed lookup in either table returns early. The popup is then left active with
			// the name filled but the icons, rank and record unchanged.
			if (teamTbl.FindFromTBL(uperUID, out tbTeam) == false)
			{
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + uperUID);
				return;
			}

			BPlayerTeamTBL playerteamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;

			BPlayerTeam pt = null;

			if (playerteamTbl.FindFromTBL(tbTeam.m_Team, out pt) == false)
			{
				Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + tbTeam.m_Team);
				return;
			}

			string texname = "UITexture/Materials/" + pt.m_InitialIcon + "_mat";
			Material teamMat = (Resources.Load(texname) as Material);

			GameObject.Find("SearchResult_Elem_Team").GetComponent<UIButton>().SetMaterial(teamMat);


			MyTeamRate.SetActive(true);
			string teamRateIcon = Utility.GetTeamRateIcon_Level((int)btTeamRating);
			GameObject.Find("SearchResult_Elem_TeamRate").GetComponent<UIButton>().SetTexture(Resources.Load(teamRateIcon) as Texture2D);


			// A ranking of 0 or below is shown as "-" with a record of "0", matching the unranked
			// case in SetMyTeamRanking.
			if (nBattleRanking > 0)
			{
				GameObject.Find("SearchResult_Elem_Rank").GetComponent<SpriteText>().Text = nBattleRanking.ToString();
				GameObject.Find("SearchResult_Elem_Record").GetComponent<SpriteText>().Text = nBattlePoint.ToString();
			}
			else
			{
				GameObject.Find("SearchResult_Elem_Rank").GetComponent<SpriteText>().Text = "-";
				GameObject.Find("SearchResult_Elem_Record").GetComponent<SpriteText>().Text = "0";
			}

			// The match button is enabled only when the searched team's game index differs from
			// the player's own, so the player's own team cannot be challenged from here.
			SearchResult_Elem_MatchBtn.GetComponent<UIButton>().controlIsEnabled = (nGameIndex != GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nGameIndex) ? true : false;
		}

	}

	/// <summary>
	/// On opening, the reward-check popup is reset to the range containing m_myRank. With m_myRank
	/// still -1, this normally falls through to row 9 in SetRewardCheckPopup_Range_ByRank.
	/// </summary>
	public void ActiveRewardCheckPopup(bool bActive)
	{
		RewardCheckPopup.SetActive(bActive);

		if (bActive)
		{
			SetRewardCheckPopup_Range_ByRank(m_myRank);
		}
	}


	/// <summary>
	/// In exhibition mode the popup shows the random button and the first cancel button. In plain
	/// search mode it shows only the second cancel button. The title label is found after the popup
	/// is activated, so Find can reach it.
	/// </summary>
	public void ActiveSearchPopup(bool bActive, bool bExhibition = false)
	{
		SearchPopup.SetActive(bActive);

		if (bActive)
		{
			m_bSearchPopupExhibition = bExhibition;
			if (m_bSearchPopupExhibition)
			{
				GameObject.Find("Search_Title2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220820);

				SearchPopup_CancelBtn2.SetActive(false);
				SearchPopup_CancelBtn.SetActive(true);
				SearchPopup_RandomBtn.SetActive(true);
			}
			else
			{
				GameObject.Find("Search_Title2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220816);

				SearchPopup_CancelBtn2.SetActive(true);
				SearchPopup_CancelBtn.SetActive(false);
				SearchPopup_RandomBtn.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Swaps the visible list group between personal and overall and changes the title to match.
	/// Only one group is active after each call.
	/// </summary>
	public void ToggleRankList(bool bMyRank)
	{
		if (bMyRank)
		{
			GameObject.Find("RankingBtn_title2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220814);
			RankingListBoardGroup.SetActive(false);
			MyRankingListBoardGroup.SetActive(true);
		}
		else
		{
			GameObject.Find("RankingBtn_title2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220815);
			RankingListBoardGroup.SetActive(true);
			MyRankingListBoardGroup.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the rank reward popup for the previous ranking nPreRanking, with the rewarded item and
	/// count. If the item id is not in the item table, the popup stays open with only the rank
	/// filled.
	/// </summary>
	public void ActiveRewardPopup(bool bActive, int itemUID = 0, int itemCount = 0, int nPreRanking = 0)
	{
		RewardPopup.SetActive(bActive);

		if (bActive)
		{
			RankRewardPopup_Rank.GetComponent<SpriteText>().Text = nPreRanking.ToString();


			BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

			ItemInfo itemInfo = null;

			if (itemTbl.FindFromTBL((uint)itemUID, out itemInfo) == false)
			{
				Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + itemUID);
				return;
			}


			// Item icons are loaded from the "AssetBundle_Texture_Icon" bundle under "Texture/"
			// plus the item's icon name. SetRewardCheckPopup_Range uses the same path rule.
			string iconName = "Texture/" + itemInfo.ItemIcon;
			RankRewardPopup_ItemIcon.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", iconName) as Texture2D);



			// For point-category items, the count is written into the name line, as the count
			// followed by two table strings, and the separate count badge is hidden. Other items
			// show their name with the count in the badge.
			if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
			{
				BCommonStringTBL StringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

				RankRewardPopup_RewardName.GetComponent<SpriteText>().Text = itemCount + " " + StringTbl.GetString(220271) + " " + StringTbl.GetString(220238); ;
				RankRewardPopup_RewardCount.SetActive(false);
				RankRewardPopup_RewardCountBack.SetActive(false);
			}
			else
			{
				RankRewardPopup_RewardName.GetComponent<SpriteText>().Text = itemInfo.ItemName;
				RankRewardPopup_RewardCount.SetActive(true);
				RankRewardPopup_RewardCountBack.SetActive(true);
				RankRewardPopup_RewardCount.GetComponent<SpriteText>().Text = itemCount.ToString();
			}

		}
	}

	public void SetSearchTeamName(string TeamName)
	{
		Search_TeamName.GetComponent<SpriteText>().Text = TeamName;
	}

	/// <summary>
	/// Moves one row toward range 0. This button is disabled at range 0, so the range never drops
	/// below 0 through it.
	/// </summary>
	public void RewardCheckPopup_UpButton()
	{
		SetRewardCheckPopup_Range(m_CurRange - 1);
	}

	/// <summary>
	/// Moves one row toward range 9. This button is disabled at range 9, so the range never rises
	/// above 9 through it.
	/// </summary>
	public void RewardCheckPopup_DownButton()
	{
		SetRewardCheckPopup_Range(m_CurRange + 1);
	}


	/// <summary>
	/// Picks the first of reward rows 0 to 9 whose Min..Max includes Rank and shows it. If row 2
	/// spans 3 to 5, rank 4 selects row 2. When no row matches, as for an unranked -1, it falls
	/// back to row 9.
	/// </summary>
	public void SetRewardCheckPopup_Range_ByRank(int Rank)
	{
		BBattleModeRewardTBL rankRewardTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_REWARD_TBL) as BBattleModeRewardTBL;

		for (int i = 0; i < 10; ++i)
		{
			BBattleModeRewardTBL.RankRewardData rankRewardData = rankRewardTbl.GetRankRewardData(i);

			if (rankRewardData.Min <= Rank && rankRewardData.Max >= Rank)
			{
				SetRewardCheckPopup_Range(i);
				return;
			}
		}
		SetRewardCheckPopup_Range(9);
	}

	/// <summary>
	/// Renders reward row range in the reward-check popup: the rank span text, the button enabling,
	/// the pyramid marker, the "can get" label, and the reward item for the current season type. It
	/// also stores range in m_CurRange, which the up and down buttons step from.
	/// </summary>
	public void SetRewardCheckPopup_Range(int range)
	{

		m_CurRange = range;
		BBattleModeRewardTBL rankRewardTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_REWARD_TBL) as BBattleModeRewardTBL;


		BBattleModeRewardTBL.RankRewardData rankRewardData = rankRewardTbl.GetRankRewardData(range);

		// A single-rank row shows one number, such as "1". Wider rows show "Min ~ Max", such as "4
		// ~ 10".
		if (rankRewardData.Min == rankRewardData.Max)
		{
			RewardCheckPopup_SelectRank.GetComponent<SpriteText>().Text = rankRewardData.Min.ToString();
		}
		else
		{
			RewardCheckPopup_SelectRank.GetComponent<SpriteText>().Text = rankRewardData.Min.ToString() + " ~ " + rankRewardData.Max.ToString();
		}

		RewardUpButton.GetComponent<UIButton>().controlIsEnabled = (range == 0) ? false : true;
		RewardDownButton.GetComponent<UIButton>().controlIsEnabled = (range == 9) ? false : true;



		// Shows only the marker at index 9 - range. Range 0 lights pyramid[9] ("pyramid10"), range
		// 9 lights pyramid[0] ("pyramid1"), and range 3 lights pyramid[6].
		for (int i = 0; i < 10; ++i)
		{
			pyramid[i].SetActive(-1 * (range - 9) == i);
		}

		// The label uses the first string when the player's stored rank falls inside this row's
		// span, and the second otherwise. It therefore updates as the player steps through rows.
		if (rankRewardData.Min <= m_myRank && rankRewardData.Max >= m_myRank)
		{
			RewardCheckPopup_CanGet.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220827);
		}
		else
		{
			RewardCheckPopup_CanGet.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220829);
		}


		BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

		ItemInfo itemInfo = null;
		uint itemID = 0;


		// Season type chooses the reward columns. For any type other than 1 or 2, itemID stays 0
		// and the count label keeps its previous text.
		if (m_SeasonType == 1)
		{
			itemID = (uint)rankRewardData.Item_1;
			RewardCheckPopup_ItemCount.GetComponent<SpriteText>().Text = rankRewardData.Value_1.ToString();
		}
		else if (m_SeasonType == 2)
		{
			itemID = (uint)rankRewardData.Item_2;
			RewardCheckPopup_ItemCount.GetComponent<SpriteText>().Text = rankRewardData.Value_2.ToString();
		}

		// If the item is not in the table, the method returns after the range, pyramid and "can
		// get" label are updated, so the icon and name keep their previous values.
		if (itemTbl.FindFromTBL(itemID, out itemInfo) == false)
		{
			Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + itemID);
			return;
		}


		string iconName = "Texture/" + itemInfo.ItemIcon;
		RewardCheckPopup_ItemIcon.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", iconName) as Texture2D);



		// The popup shows the item's description, passed through Utility.GetLinePeedText, not
		// ItemName as the rank reward popup does.
		string itemName = Utility.GetLinePeedText(itemInfo.ItemDesc);

		RewardCheckPopup_ItemName.GetComponent<SpriteText>().Text = itemName;
		// Point-category rewards hide the count and its background, as in ActiveRewardPopup. Other
		// categories show the count set above.
		if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
		{
			RewardCheckPopup_ItemCount.SetActive(false);
			RewardCheckPopup_ItemCountBack.SetActive(false);
		}
		else
		{
			RewardCheckPopup_ItemCount.SetActive(true);
			RewardCheckPopup_ItemCountBack.SetActive(true);
		}
	}
}
