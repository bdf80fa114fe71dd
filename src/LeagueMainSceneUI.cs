/*
 * Binds the league main scene's named UI objects and fills them with season, match and line-up
 * data. Initialize must run first: it loads UI adjustment info, builds the five condition texture
 * paths and calls AttachUI. AttachUI looks up each object by name with GameObject.Find, caches it
 * in the fields, and labels the applied team deck. Every later setter writes into those cached
 * objects, so all of them depend on Initialize having run. Batters use nine-element arrays indexed
 * by batting order from 0, while the single starting pitcher has plain fields. Colors and grade
 * icons for both come from the player card kind.
 */
using UnityEngine;

public class LeagueMainSceneUI
{
    //===============================================================
    private GameObject m_SeasonStateText							= null;

    private GameObject m_BreakDayGroup								= null;
    private GameObject m_PlayDayGroup								= null;

    private GameObject m_BreakDayText								= null;
    private GameObject m_RoundText									= null;     
    private GameObject m_HomeTeamLogo								= null;
    private GameObject m_AwayTeamLogo								= null;
    private GameObject m_HomeTeamPitcher								= null;
    private GameObject m_AwayTeamPitcher							= null;

    private GameObject m_LineUpOpenGroup							= null;
    private GameObject m_LineUpCloseGroup							= null;

    /// <summary>
    /// The nine-slot arrays below are indexed by batting order minus one. Slot 0 holds the objects
    /// whose scene names begin with "1Batter", and slot 8 holds those beginning with "9Batter".
    /// </summary>
    private GameObject[] m_BatterLineUp								= null;
    private GameObject[] m_BatterLineUpName							= null;
    private GameObject[] m_BatterLineUpGrade						= null;
    private GameObject[] m_BatterLineUpGradeIcon					= null;
    private GameObject[] m_BatterLineUpYear							= null;
    private GameObject[] m_BatterLineUpPosition 					= null;
    private GameObject[] m_BatterLineUpStatAvg 						= null;
    private GameObject[] m_BatterLineUpStatHR 						= null;
    private GameObject[] m_BatterLineUpStatRBI 						= null;
    private GameObject[] m_BatterLineUpStatSteal 					= null;
    private GameObject[] m_BatterLineUpCondition 					= null;

    /// <summary>
    /// Single objects for the one pitcher row. m_PitcherLineUpRotation is bound to the scene object
    /// named PitcherLineUp and shows the rotation label built in SetPitcherInfo.
    /// </summary>
    private GameObject m_PitcherLineUpRotation						= null;
    private GameObject m_PitcherLineUpName							= null;
    private GameObject m_PitcherLineUpGrade							= null;
    private GameObject m_PitcherLineUpGradeIcon						= null;
    private GameObject m_PitcherLineUpYear							= null;
    private GameObject m_PitcherLineUpPosition						= null;
    private GameObject m_PitcherLineUpStatMatch 					= null;
    private GameObject m_PitcherLineUpStatWin 						= null;
    private GameObject m_PitcherLineUpStatLose 						= null;
    private GameObject m_PitcherLineUpStatEra 						= null;
    private GameObject m_PitcherLineUpCondition 					= null;

    private GameObject m_RankSubMenuGroup 							= null;
    private GameObject m_RankButton 								= null;
	private GameObject m_SeasonTargetButton							= null;
	private GameObject m_GameStartButtonText						= null;
	private GameObject m_GameStartButtonDesc						= null;
	private GameObject m_RankButtonText								= null;
	private GameObject m_RankButtonDesc								= null;
	private GameObject m_ScheduleButtonText							= null;
	private GameObject m_ScheduleButtonDesc							= null;
	private GameObject m_SeasonTargetButtonText						= null;
	private GameObject m_SeasonTargetButtonDesc						= null;
	private GameObject m_HOFButtonText								= null;
	private GameObject m_RankTableButtonText						= null;

    private GameObject m_LineUPTeamDeck = null;

	
	/// <summary>
	/// Texture resource paths for player condition, filled in Initialize. A condition value indexes
	/// this array directly, so the stat setters accept only 0 to 4; any other value throws
	/// IndexOutOfRangeException.
	/// </summary>
	private string[]	m_ConditioinPath					= null;


    void Start ()
    {
    }

	public void Initialize()
	{
		//===============================================================
		UIAdjustTool adjustTool = new UIAdjustTool();
		adjustTool.LoadUIInfo();

		//===============================================================
		m_ConditioinPath = new string[5];
		m_ConditioinPath[0] = "UITexture/playercard_condition_0";
		m_ConditioinPath[1] = "UITexture/playercard_condition_1";
		m_ConditioinPath[2] = "UITexture/playercard_condition_2";
		m_ConditioinPath[3] = "UITexture/playercard_condition_3";
		m_ConditioinPath[4] = "UITexture/playercard_condition_4";

        //===============================================================
        AttachUI();

//===============================================================================
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeasion)
		{
			//시즌 타켓 버튼 터치 금지
			m_SeasonTargetButton.GetComponent<UIButton>().controlIsEnabled = false;

			//시즌 타겟 버튼 어둡게
			m_SeasonTargetButtonText.GetComponent<SpriteText>().SetColor(new Color(1.0f, 1.0f, 1.0f, 0.5f));
			// Title and description of the season-target button are dimmed to half alpha while the
			// post-season flag is set, matching its disabled touch state. This step must follow
			// AttachUI, because the button fields are null until that call fills them.
			m_SeasonTargetButtonDesc.GetComponent<SpriteText>().SetColor(new Color(1.0f, 1.0f, 1.0f, 0.5f));
		}
//===============================================================================
	}

    /// <summary>
    /// GameObject.Find returns only active objects. Each named object must therefore be active in
    /// the scene when this runs; otherwise its field stays null, and any setter that uses it
    /// dereferences null.
    /// </summary>
    void AttachUI()
    {
        m_SeasonStateText = GameObject.Find("SeasonStateText");

        m_BreakDayGroup = GameObject.Find("BreakDayGroup");
        m_PlayDayGroup = GameObject.Find("PlayDayGroup");

        m_BreakDayText = GameObject.Find("BreakDayText");
        m_RoundText = GameObject.Find("RoundText");
        m_HomeTeamLogo = GameObject.Find("HomeTeamLogo");
        m_AwayTeamLogo = GameObject.Find("AwayTeamLogo");
        m_HomeTeamPitcher = GameObject.Find("HomeTeamPitcher");
        m_AwayTeamPitcher = GameObject.Find("AwayTeamPitcher");

        m_LineUpOpenGroup = GameObject.Find("LineUpOpenGroup");
        m_LineUpCloseGroup = GameObject.Find("LineUpCloseGroup");
        
        m_PitcherLineUpName = GameObject.Find("PitcherNameText");
        // Batter slot i binds the object whose name starts with i+1. For example, index 3 takes
        // 4BatterNameText. Grade, icon, year, position and row objects follow the same mapping.
        m_BatterLineUpName = new GameObject[9];
        m_BatterLineUpName[0] = GameObject.Find("1BatterNameText");
        m_BatterLineUpName[1] = GameObject.Find("2BatterNameText");
        m_BatterLineUpName[2] = GameObject.Find("3BatterNameText");
        m_BatterLineUpName[3] = GameObject.Find("4BatterNameText");
        m_BatterLineUpName[4] = GameObject.Find("5BatterNameText");
        m_BatterLineUpName[5] = GameObject.Find("6BatterNameText");
        m_BatterLineUpName[6] = GameObject.Find("7BatterNameText");
        m_BatterLineUpName[7] = GameObject.Find("8BatterNameText");
        m_BatterLineUpName[8] = GameObject.Find("9BatterNameText");

        m_PitcherLineUpGrade = GameObject.Find("PitcherNameStarText");
        m_BatterLineUpGrade = new GameObject[9];
        m_BatterLineUpGrade[0] = GameObject.Find("1BatterNameStarText");
        m_BatterLineUpGrade[1] = GameObject.Find("2BatterNameStarText");
        m_BatterLineUpGrade[2] = GameObject.Find("3BatterNameStarText");
        m_BatterLineUpGrade[3] = GameObject.Find("4BatterNameStarText");
        m_BatterLineUpGrade[4] = GameObject.Find("5BatterNameStarText");
        m_BatterLineUpGrade[5] = GameObject.Find("6BatterNameStarText");
        m_BatterLineUpGrade[6] = GameObject.Find("7BatterNameStarText");
        m_BatterLineUpGrade[7] = GameObject.Find("8BatterNameStarText");
        m_BatterLineUpGrade[8] = GameObject.Find("9BatterNameStarText");
        m_PitcherLineUpGradeIcon = GameObject.Find("PitcherNameStarIcon");
        m_BatterLineUpGradeIcon = new GameObject[9];
        m_BatterLineUpGradeIcon[0] = GameObject.Find("1BatterNameStarIcon");
        m_BatterLineUpGradeIcon[1] = GameObject.Find("2BatterNameStarIcon");
        m_BatterLineUpGradeIcon[2] = GameObject.Find("3BatterNameStarIcon");
        m_BatterLineUpGradeIcon[3] = GameObject.Find("4BatterNameStarIcon");
        m_BatterLineUpGradeIcon[4] = GameObject.Find("5BatterNameStarIcon");
        m_BatterLineUpGradeIcon[5] = GameObject.Find("6BatterNameStarIcon");
        m_BatterLineUpGradeIcon[6] = GameObject.Find("7BatterNameStarIcon");
        m_BatterLineUpGradeIcon[7] = GameObject.Find("8BatterNameStarIcon");
        m_BatterLineUpGradeIcon[8] = GameObject.Find("9BatterNameStarIcon");
        m_PitcherLineUpYear = GameObject.Find("PitcherNameYearText");
        m_BatterLineUpYear = new GameObject[9];
        m_BatterLineUpYear[0] = GameObject.Find("1BatterNameYearText");
        m_BatterLineUpYear[1] = GameObject.Find("2BatterNameYearText");
        m_BatterLineUpYear[2] = GameObject.Find("3BatterNameYearText");
        m_BatterLineUpYear[3] = GameObject.Find("4BatterNameYearText");
        m_BatterLineUpYear[4] = GameObject.Find("5BatterNameYearText");
        m_BatterLineUpYear[5] = GameObject.Find("6BatterNameYearText");
        m_BatterLineUpYear[6] = GameObject.Find("7BatterNameYearText");
        m_BatterLineUpYear[7] = GameObject.Find("8BatterNameYearText");
        m_BatterLineUpYear[8] = GameObject.Find("9BatterNameYearText");

        m_PitcherLineUpPosition = GameObject.Find("PitcherPosition");
        m_BatterLineUpPosition = new GameObject[9];
        m_BatterLineUpPosition[0] = GameObject.Find("1BatterPosition");
        m_BatterLineUpPosition[1] = GameObject.Find("2BatterPosition");
        m_BatterLineUpPosition[2] = GameObject.Find("3BatterPosition");
        m_BatterLineUpPosition[3] = GameObject.Find("4BatterPosition");
        m_BatterLineUpPosition[4] = GameObject.Find("5BatterPosition");
        m_BatterLineUpPosition[5] = GameObject.Find("6BatterPosition");
        m_BatterLineUpPosition[6] = GameObject.Find("7BatterPosition");
        m_BatterLineUpPosition[7] = GameObject.Find("8BatterPosition");
        m_BatterLineUpPosition[8] = GameObject.Find("9BatterPosition");
        
        m_PitcherLineUpRotation = GameObject.Find("PitcherLineUp");
        m_BatterLineUp = new GameObject[9];
        m_BatterLineUp[0] = GameObject.Find("1BatterLineUp");
        m_BatterLineUp[1] = GameObject.Find("2BatterLineUp");
        m_BatterLineUp[2] = GameObject.Find("3BatterLineUp");
        m_BatterLineUp[3] = GameObject.Find("4BatterLineUp");
        m_BatterLineUp[4] = GameObject.Find("5BatterLineUp");
        m_BatterLineUp[5] = GameObject.Find("6BatterLineUp");
        m_BatterLineUp[6] = GameObject.Find("7BatterLineUp");
        m_BatterLineUp[7] = GameObject.Find("8BatterLineUp");
        m_BatterLineUp[8] = GameObject.Find("9BatterLineUp");

        m_BatterLineUpStatAvg = new GameObject[9];
        m_BatterLineUpStatHR = new GameObject[9];
        m_BatterLineUpStatRBI = new GameObject[9];
        m_BatterLineUpStatSteal = new GameObject[9];
        m_BatterLineUpCondition = new GameObject[9];
        m_PitcherLineUpStatMatch = GameObject.Find("PitcherStatMatch");
        m_PitcherLineUpStatWin = GameObject.Find("PitcherStatWin");
        m_PitcherLineUpStatLose = GameObject.Find("PitcherStatLose");
        m_PitcherLineUpStatEra = GameObject.Find("PitcherStatERA");
        m_PitcherLineUpCondition = GameObject.Find("PitcherCondition");
        
        // The loop counts 1 to 9 to match the scene names and stores each result at batterStat -
        // 1. For example, batterStat 9 finds 9BatterStatAvg and stores it at index 8.
        for (int batterStat = 1; batterStat <= 9; batterStat++)
        {
            m_BatterLineUpStatAvg[batterStat - 1] = GameObject.Find(batterStat.ToString() + "BatterStatAvg");
            m_BatterLineUpStatHR[batterStat - 1] = GameObject.Find(batterStat.ToString() + "BatterStatHR");
            m_BatterLineUpStatRBI[batterStat - 1] = GameObject.Find(batterStat.ToString() + "BatterStatRBI");
            m_BatterLineUpStatSteal[batterStat - 1] = GameObject.Find(batterStat.ToString() + "BatterStatSteal");
            m_BatterLineUpCondition[batterStat - 1] = GameObject.Find(batterStat.ToString() + "BatterCondition");
        }

        m_RankButton = GameObject.Find("RankButton");
		m_SeasonTargetButton = GameObject.Find("SeasonTargetButton");
        m_RankSubMenuGroup = GameObject.Find("RankSubMenuGroup");

		m_GameStartButtonText = GameObject.Find("GameStartButtonText");
		m_GameStartButtonDesc = GameObject.Find("GameStartButtonDesc");
		m_RankButtonText = GameObject.Find("RankButtonText");
		m_RankButtonDesc = GameObject.Find("RankButtonDesc");
		m_ScheduleButtonText = GameObject.Find("ScheduleButtonText");
		m_ScheduleButtonDesc = GameObject.Find("ScheduleButtonDesc");
		m_SeasonTargetButtonText = GameObject.Find("SeasonTargetButtonText");
		m_SeasonTargetButtonDesc = GameObject.Find("SeasonTargetButtonDesc");
		m_HOFButtonText = GameObject.Find("HOFButtonText");
		m_RankTableButtonText = GameObject.Find("RankTableButtonText");

		// TestButton is hidden in player builds and left visible in the editor. Its Find result is
		// used without a check, so the object must exist and be active outside the editor.
		if(!Application.isEditor)
		{
			GameObject.Find("TestButton").SetActive(false);
		}

        m_LineUPTeamDeck = GameObject.Find("LineUPTeamDeck");

        BCommonStringTBL commonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        int nAppliedTeamDeck = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
        // GetCurAppliedTeamDeck returning 0 is treated as no deck applied: the label shows two
        // common-table strings joined by " - ". Any other value is looked up in the team deck
        // table, and that deck's DeckName follows the same prefix and separator.
        if(nAppliedTeamDeck == 0)
        {
            m_LineUPTeamDeck.GetComponent<SpriteText>().Text = commonString.GetString(220928)+ " - " + commonString.GetString(220941);
        }
        else
        {
            BTeamDeckTBL tblTeamDeck = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
            BTeamDeckData deck = tblTeamDeck.GetTeamDeckData(nAppliedTeamDeck);

            m_LineUPTeamDeck.GetComponent<SpriteText>().Text = commonString.GetString(220928) + " - " + deck.DeckName;
        }
    }

    public void SetSeasonStateText(string text)
    {
        m_SeasonStateText.GetComponent<SpriteText>().Text = text;
    }

    /// <summary>
    /// The open and close line-up groups have separate toggles, and nothing here keeps them
    /// exclusive, so callers set each one explicitly.
    /// </summary>
    public void ShowLineUpOpenGroup(bool bShow)
    {
        m_LineUpOpenGroup.SetActive(bShow);
    }

    public void ShowLineUpCloseGroup(bool bShow)
    {
        m_LineUpCloseGroup.SetActive(bShow);
    }

	/// <summary>
	/// order is the 0-based batting slot, 0 to 8. kind is cast to PLAYERCARD_KIND and picks both
	/// the grade icon texture and the color applied to every label in the row. That includes the
	/// row object m_BatterLineUp, which is recolored but keeps its own text. grade is shown as its
	/// plain number.
	/// </summary>
	public void SetBatterInfo(int order, uint kind, uint grade, int year, string name, string position)
    {	
		//선수 Grade에 따른 아이콘 [IconPath]
		string cardLvPath = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
		// Resources.Load returns null for a missing path, and the as cast yields null for an asset
		// that is not a Texture2D. Either result is passed on to SetTexture unchanged.
		Texture2D cardKind = Resources.Load(cardLvPath) as Texture2D;
		((SpriteRoot)m_BatterLineUpGradeIcon[order].GetComponent<UIButton>()).SetTexture(cardKind);

		//선수 Grade에 따른 색 [Color]
		Color color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);
		m_BatterLineUp[order].GetComponent<SpriteText>().SetColor(color);
		m_BatterLineUpGrade[order].GetComponent<SpriteText>().SetColor(color);
		m_BatterLineUpGrade[order].GetComponent<SpriteText>().Text = grade.ToString();
		m_BatterLineUpYear[order].GetComponent<SpriteText>().SetColor(color);
		// The first two characters of the year are dropped, so 2015 shows as 15. year needs at
		// least two digits, or Substring throws.
		m_BatterLineUpYear[order].GetComponent<SpriteText>().Text = year.ToString().Substring(2);
		m_BatterLineUpName[order].GetComponent<SpriteText>().SetColor(color);
		m_BatterLineUpName[order].GetComponent<SpriteText>().Text = name;
		m_BatterLineUpPosition[order].GetComponent<SpriteText>().SetColor(color);
		m_BatterLineUpPosition[order].GetComponent<SpriteText>().Text = position;

    }

    /// <summary>
    /// order is the same 0-based slot used by SetBatterInfo. The two calls fill separate objects
    /// and may run in either order. Condition indexes m_ConditioinPath, so it must be 0 to 4.
    /// </summary>
    public void SetBatterInfo_Stat(int order, float Avg, int HR, int RBI, int Steal, int Condition)
    {
        //선수 Grade에 따른 기록 [Stat]
        BCommonStringTBL  tblCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		// F3 always shows three decimals, so 0.3 shows as 0.300. Home runs, RBI and steals each
		// get a unit suffix read from the common string table.
		m_BatterLineUpStatAvg[order].GetComponent<SpriteText>().Text = string.Format("{0:F3}", Avg);
		m_BatterLineUpStatHR[order].GetComponent<SpriteText>().Text = HR.ToString() + tblCommonString.GetString(220048); //개
		m_BatterLineUpStatRBI[order].GetComponent<SpriteText>().Text = RBI.ToString() + tblCommonString.GetString(220047);//점
		m_BatterLineUpStatSteal[order].GetComponent<SpriteText>().Text = Steal.ToString() + tblCommonString.GetString(220049);//개

		//선수 Grade에 따른 컨디션 [Condition]
		Texture2D condition = Resources.Load(m_ConditioinPath[Condition]) as Texture2D;
		((SpriteRoot)m_BatterLineUpCondition[order].GetComponent<UIButton>()).SetTexture(condition);

    }

	/// <summary>
	/// Same steps as SetBatterInfo for the single pitcher row, with a rotation label in place of
	/// the batting-order row.
	/// </summary>
	public void SetPitcherInfo(int rot, uint kind, uint grade, int year, string name, string position)
    {
        //번호 [Rot]
        BCommonStringTBL tblCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;


        //선수 Grade에 따른 아이콘 [IconPath]
        string cardLvPath = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
        Texture2D cardKind = Resources.Load(cardLvPath) as Texture2D;
        ((SpriteRoot)m_PitcherLineUpGradeIcon.GetComponent<UIButton>()).SetTexture(cardKind);
        
        //선수 Grade에 따른 색 [Color]
        Color color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);
        m_PitcherLineUpRotation.GetComponent<SpriteText>().SetColor(color);
        // The rotation label is the number, then a common-table suffix, then a trailing space. For
        // example, rot 2 produces "2", that suffix and a space.
        m_PitcherLineUpRotation.GetComponent<SpriteText>().Text = rot.ToString() + tblCommonString.GetString(220022) + " ";
        m_PitcherLineUpGrade.GetComponent<SpriteText>().SetColor(color);
        m_PitcherLineUpGrade.GetComponent<SpriteText>().Text = grade.ToString();
        m_PitcherLineUpYear.GetComponent<SpriteText>().SetColor(color);
        // Same trimming as the batter year: 2015 shows as 15, and at least two digits are needed.
        m_PitcherLineUpYear.GetComponent<SpriteText>().Text = year.ToString().Substring(2);
        m_PitcherLineUpName.GetComponent<SpriteText>().SetColor(color);
        m_PitcherLineUpName.GetComponent<SpriteText>().Text = name;
        m_PitcherLineUpPosition.GetComponent<SpriteText>().SetColor(color);
        m_PitcherLineUpPosition.GetComponent<SpriteText>().Text = position;
    }

    /// <summary>
    /// Match, win and loss counts each get a suffix from the common string table. era is formatted
    /// with two decimals, so 2.5 shows as 2.50. Condition follows the same 0 to 4 rule as the
    /// batters.
    /// </summary>
    public void SetPitcherInfo_Stat(int Match, int Win, int Lose, float era, int Condition)
    {
        //선수 Grade에 따른 기록 [Stat]
        BCommonStringTBL tblCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
       
        m_PitcherLineUpStatMatch.GetComponent<SpriteText>().Text = Match.ToString()+ tblCommonString.GetString(220116);//경기
        m_PitcherLineUpStatWin.GetComponent<SpriteText>().Text = Win.ToString() + tblCommonString.GetString(220071); //승
        m_PitcherLineUpStatLose.GetComponent<SpriteText>().Text = Lose.ToString() + tblCommonString.GetString(220072);//패
		m_PitcherLineUpStatEra.GetComponent<SpriteText>().Text = string.Format("{0:F2}",era);

        //선수 Grade에 따른 컨디션 [Condition]
        Texture2D condition = Resources.Load(m_ConditioinPath[Condition]) as Texture2D;
		((SpriteRoot)m_PitcherLineUpCondition.GetComponent<UIButton>()).SetTexture(condition);

    }

    /// <summary>
    /// Play-day and break-day groups are kept mutually exclusive. true shows the match panel and
    /// hides the break-day panel; false does the reverse.
    /// </summary>
    public void ShowMatchInfo(bool show)
    {
        if(show)
        {
            m_PlayDayGroup.SetActive(true);
            m_BreakDayGroup.SetActive(false);
        }
        else
        {
            m_PlayDayGroup.SetActive(false);
            m_BreakDayGroup.SetActive(true);
        }
    }

    /// <summary>
    /// Each team is resolved in two steps: first the team table by UID, then the player team table
    /// by that team's m_Team. The player team's m_NewIcon names a material under
    /// UITexture/Materials. The starting pitcher comes from the user's card manager when the team
    /// UID equals the user's team UID; otherwise it comes from that team's m_StartingPitcher array,
    /// indexed by rotation.
    /// </summary>
    public void SetMatchInfo(int round, uint homeTeam, uint awayTeam, int homeRot, int awayRot)
    {
        //n차전  [Round]
        //홈 투수팀 로고  [TeamUID] 
        //원정 투수팀 로고  [TeamUID]
        //홈 투수 이름  [TeamUID, PitcherRot]
        //원정 투수 이름  [TeamUID, PitcherRot]        
        //------------------------------------------
        BTeamTBL tblTeam = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        BTeam team;
        if(!tblTeam.FindFromTBL(homeTeam, out team))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeam);
            // A failed lookup logs and returns at once. Home-side updates already made stay on
            // screen. The round label is written only at the end, so it keeps its previous text.
            return;
        }

        BPlayerTeamTBL tblPlayerTeam = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam playerTeam;
        if(!tblPlayerTeam.FindFromTBL(team.m_Team, out playerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
            return;
        }

		uint redcardUID = 0;
		if(team.m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
			redcardUID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher(homeRot);
		}
		else
		{
			redcardUID = team.m_StartingPitcher[homeRot];
		}

		// One pitcher info object serves both sides. It is initialized with the home UID and read
		// for its name, then re-initialized with the away UID.
		BPlayerCardBaseInfo pitcher = new BPlayerCardBaseInfo();
        pitcher.initialize(redcardUID);

        string iconPath = "UITexture/Materials/" + playerTeam.m_NewIcon;
        Material eleLogo = Resources.Load(iconPath) as Material;
        ((SpriteRoot)m_HomeTeamLogo.GetComponent<UIButton>()).SetMaterial(eleLogo);
        m_HomeTeamPitcher.GetComponent<SpriteText>().Text = pitcher.GetName();



        // team and playerTeam are reused for the away side, overwriting the home values that were
        // already applied to the UI.
        if(!tblTeam.FindFromTBL(awayTeam, out team))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeam);
            return;
        }
        
        if(!tblPlayerTeam.FindFromTBL(team.m_Team, out playerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
            return;
        }

		// Same user-team test as on the home side, this time using awayRot to choose the starting
		// pitcher.
		if(team.m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
			redcardUID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher(awayRot);
		}
		else
		{
			if(!tblPlayerTeam.FindFromTBL(team.m_Team, out playerTeam))
			{
				Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
				return;
			}

			redcardUID = team.m_StartingPitcher[awayRot];
		}

        pitcher.initialize(redcardUID);

        iconPath = "UITexture/Materials/" + playerTeam.m_NewIcon;
        Material aleLogo = Resources.Load(iconPath) as Material;
        ((SpriteRoot)m_AwayTeamLogo.GetComponent<UIButton>()).SetMaterial(aleLogo);



 
        m_AwayTeamPitcher.GetComponent<SpriteText>().Text = pitcher.GetName();

        // The round label is the number followed by 차전, so round 3 shows as 3차전.
        m_RoundText.GetComponent<SpriteText>().Text = round.ToString() + "차전";
    }

    public void ShowRankSubMenu(bool show)
    {
        m_RankSubMenuGroup.SetActive(show);
    }

	/// <summary>
	/// desc goes through Utility.GetLinePeedText before it reaches the description label, while
	/// text is assigned unchanged. The rank, schedule and season-target setters below follow the
	/// same pattern.
	/// </summary>
	public void SetGameStartButtonText(string text, string desc)
	{
		string param = Utility.GetLinePeedText(desc);
		m_GameStartButtonDesc.GetComponent<SpriteText>().Text = param;
		
		m_GameStartButtonText.GetComponent<SpriteText>().Text = text;
	}
	public void SetRankButtonButtonText(string text, string desc)
	{
		string param = Utility.GetLinePeedText(desc);
		m_RankButtonDesc.GetComponent<SpriteText>().Text = param;
		
		m_RankButtonText.GetComponent<SpriteText>().Text = text;
	}

	public void SetScheduleButtonText(string text, string desc)
	{
		string param = Utility.GetLinePeedText(desc);
		m_ScheduleButtonDesc.GetComponent<SpriteText>().Text = param;
		
		m_ScheduleButtonText.GetComponent<SpriteText>().Text = text;
	}

	public void SetSeasonTargetButtonText(string text, string desc)
	{
		string param = Utility.GetLinePeedText(desc);
		m_SeasonTargetButtonDesc.GetComponent<SpriteText>().Text = param;
		
		m_SeasonTargetButtonText.GetComponent<SpriteText>().Text = text;
	}

	/// <summary>
	/// The HOF and rank-table buttons take only a title; this class binds no description label for
	/// them.
	/// </summary>
	public void SetHOFButtonText(string text)
	{
		m_HOFButtonText.GetComponent<SpriteText>().Text = text;
	}
	public void SetRankTableButtonText(string text)
	{
		m_RankTableButtonText.GetComponent<SpriteText>().Text = text;
	}

}
