/*
 * Builds a ranked list of players on a scene screen. Initialize looks up named scene objects, and
 * those objects serve two purposes: they are the header cells, and they are layout templates whose
 * position and size are copied onto every new row. SetRankTitle fills the header from the common
 * string table. AddPlayerRank instantiates a row from Resources, resolves its team icon through
 * two tables, fills its text, picks a striped background, aligns it to the templates and appends
 * it to the scroll list. Every field is null until Initialize has run, so it must come before any
 * other call.
 */
using System;
using UnityEngine;

public class LeagueGongPointRankSceneUI
{
  private GameObject m_RankTitleText;
  private GameObject m_RankTitleName;
  private GameObject m_RankTitleRank;
  private GameObject m_RankTitleRecord1;
  private GameObject m_RankTitleRecord2;
  private GameObject m_RankTitlePosition;
  private GameObject m_RankTitleTeam;

  private GameObject m_RankList;
  private GameObject m_RankPrefab;

  private GameObject m_RankBack;
  private GameObject m_RankBack2;

  private GameObject m_RankNameStarIcon;
  private GameObject m_RankNameStarText;

  private GameObject m_RankNameText;
  private GameObject m_RankNameYearText;

  private GameObject m_RankPosition;
  private GameObject m_RankRank;

  private GameObject m_RankRecord1;
  private GameObject m_RankRecord2;

  private GameObject m_RankTeam;

  private void Start()
  {
  }

  public void Initialize()
  {
    // The tool instance is not kept. Only the side effect of LoadUIInfo is used, and it runs
    // before the scene objects are looked up.
    UIAdjustTool uiAdjustTool = new UIAdjustTool();
    uiAdjustTool.LoadUIInfo();

    AttachUI();
  }

  /// <summary>
  /// GameObject.Find returns only active objects, so every named object must be active in the scene
  /// when this runs; any that isn't found leaves its field null.
  /// </summary>
  private void AttachUI()
  {
    m_RankTitleText = GameObject.Find("RankTitleText");
    m_RankTitleName = GameObject.Find("RankTitleName");
    m_RankTitleRank = GameObject.Find("RankTitleRank");
    m_RankTitleRecord1 = GameObject.Find("RankTitleRecord1");
    m_RankTitleRecord2 = GameObject.Find("RankTitleRecord2");
    m_RankTitlePosition = GameObject.Find("RankTitlePosition");
    m_RankTitleTeam = GameObject.Find("RankTitleTeam");

    m_RankList = GameObject.Find("RankList");
    // This is the row instance already placed in the scene. It is separate from the Resources
    // asset that AddPlayerRank instantiates for each row, and AdjustPlayerRankUI switches it on
    // and off around its copying.
    m_RankPrefab = GameObject.Find("GPRankPrefab");

    m_RankBack = GameObject.Find("GPRankBack");
    m_RankBack2 = GameObject.Find("GPRankBack2");

    m_RankNameStarIcon = GameObject.Find("GPRankNameStarIcon");
    m_RankNameStarText = GameObject.Find("GPRankNameStarText");
    m_RankNameText = GameObject.Find("GPRankNameText");
    m_RankNameYearText = GameObject.Find("GPRankNameYearText");

    m_RankPosition = GameObject.Find("GPRankPosition");
    m_RankRank = GameObject.Find("GPRankRank");

    m_RankRecord1 = GameObject.Find("GPRankRecord1");
    m_RankRecord2 = GameObject.Find("GPRankRecord2");

    m_RankTeam = GameObject.Find("GPRankTeam");
  }

  public void SetRankTitle()
  {
    // Header labels come from fixed string IDs in the common string table, and each ID maps to one
    // title cell.
    BCommonStringTBL stringTb = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

    m_RankTitleText.GetComponent<SpriteText>().Text = stringTb.GetString(220146);

    m_RankTitleRank.GetComponent<SpriteText>().Text = stringTb.GetString(220108);

    m_RankTitleName.GetComponent<SpriteText>().Text = stringTb.GetString(220109);

    m_RankTitleTeam.GetComponent<SpriteText>().Text = stringTb.GetString(220110);

    m_RankTitlePosition.GetComponent<SpriteText>().Text = stringTb.GetString(220111);

    m_RankTitleRecord1.GetComponent<SpriteText>().Text = stringTb.GetString(220112);

    m_RankTitleRecord2.GetComponent<SpriteText>().Text = stringTb.GetString(220113);
  }

  /// <summary>
  /// index is used only for the background stripe, while rank is the number shown. If either table
  /// lookup fails, the method logs and returns before the row is added to the list.
  /// </summary>
  public void AddPlayerRank(int index, int rank, int grade, int year, string name, uint teamUID, string position, int monthly, int season, int total)
  {
    GameObject newRank = UnityEngine.Object.Instantiate(Resources.Load("UI/GPRankPrefab")) as GameObject;
    UIListItemContainer listItem = newRank.GetComponent<UIListItemContainer>();

    BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
    BTeam team = null;
    // The lookup takes two steps: teamUID finds the BTeam, and that team's m_Team key finds the
    // BPlayerTeam that names the icon.
    if(!teamTbl.FindFromTBL(teamUID, out team))
    {
      Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
      return;
    }

    BPlayerTeamTBL playerTeamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
    BPlayerTeam playerTeam = null;
    if(!playerTeamTbl.FindFromTBL(team.m_Team, out playerTeam))
    {
      Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
      return;
    }

    // For example, an m_InitialIcon of "ABC" loads "UITexture/Materials/ABC_mat".
    string materialpath = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";
    Material mat = Resources.Load(materialpath) as Material;
    listItem.GetElement("GPRankTeam").gameObject.GetComponent<UIButton>().SetMaterial(mat);
    listItem.GetTextElement("GPRankRank").Text = rank.ToString();
    listItem.GetTextElement("GPRankNameStarText").Text = grade.ToString();
    // Shows the last digits of the year: 2015 becomes "15". The year must print as at least two
    // characters; a value like 5 makes Substring throw.
    listItem.GetTextElement("GPRankNameYearText").Text = year.ToString().Substring(2);
    listItem.GetTextElement("GPRankNameText").Text = name;
    listItem.GetTextElement("GPRankPosition").Text = position;
    listItem.GetTextElement("GPRankRecord1").Text = monthly.ToString();
    listItem.GetTextElement("GPRankRecord2").Text = season.ToString();

    // Rows alternate backgrounds: index 0 shows GPRankBack, index 1 shows GPRankBack2, index 2
    // shows GPRankBack again, and so on.
    if (index%2 == 0)
    {
      listItem.GetElement("GPRankBack").gameObject.SetActive(true);
      listItem.GetElement("GPRankBack2").gameObject.SetActive(false);
    }
    else
    {
      listItem.GetElement("GPRankBack").gameObject.SetActive(false);
      listItem.GetElement("GPRankBack2").gameObject.SetActive(true);
    }

    // Alignment happens before the row is handed to the scroll list, so the list receives it
    // already positioned and sized.
    AdjustPlayerRankUI(listItem);

    m_RankList.GetComponent<UIScrollList>().AddItem(newRank);
  }

  /// <summary>
  /// Copies layout from the scene templates onto a new row. Button elements take world position,
  /// width and height, and text elements take world position and characterSize. The scene row is
  /// enabled only while the copying runs and is hidden again at the end, so the template never
  /// shows on screen between calls.
  /// </summary>
  private void AdjustPlayerRankUI(UIListItemContainer con)
  {
    m_RankPrefab.SetActive(true);

    // Each copy repeats GetElement and GetComponent on both sides, so the element names here must
    // match the child names inside the GPRankPrefab resource.
    con.GetElement("GPRankTeam").gameObject.GetComponent<UIButton>().transform.position = m_RankTeam.transform.position;
    con.GetElement("GPRankTeam").gameObject.GetComponent<UIButton>().width = m_RankTeam.GetComponent<UIButton>().width;
    con.GetElement("GPRankTeam").gameObject.GetComponent<UIButton>().height = m_RankTeam.GetComponent<UIButton>().height;

    con.GetElement("GPRankBack").gameObject.GetComponent<UIButton>().transform.position = m_RankBack.transform.position;
    con.GetElement("GPRankBack").gameObject.GetComponent<UIButton>().width = m_RankBack.GetComponent<UIButton>().width;
    con.GetElement("GPRankBack").gameObject.GetComponent<UIButton>().height = m_RankBack.GetComponent<UIButton>().height;

    con.GetElement("GPRankBack2").gameObject.GetComponent<UIButton>().transform.position = m_RankBack2.transform.position;
    con.GetElement("GPRankBack2").gameObject.GetComponent<UIButton>().width = m_RankBack2.GetComponent<UIButton>().width;
    con.GetElement("GPRankBack2").gameObject.GetComponent<UIButton>().height = m_RankBack2.GetComponent<UIButton>().height;

    // Text elements copy characterSize rather than width and height, so text scaling follows the
    // template.
    con.GetTextElement("GPRankRank").transform.position = m_RankRank.GetComponent<SpriteText>().transform.position;
    con.GetTextElement("GPRankRank").characterSize = m_RankRank.GetComponent<SpriteText>().characterSize;

    con.GetElement("GPRankNameStarIcon").gameObject.GetComponent<UIButton>().transform.position = m_RankNameStarIcon.transform.position;
    con.GetElement("GPRankNameStarIcon").gameObject.GetComponent<UIButton>().width = m_RankNameStarIcon.GetComponent<UIButton>().width;
    con.GetElement("GPRankNameStarIcon").gameObject.GetComponent<UIButton>().height = m_RankNameStarIcon.GetComponent<UIButton>().height;

    con.GetTextElement("GPRankNameStarText").transform.position = m_RankNameStarText.GetComponent<SpriteText>().transform.position;
    con.GetTextElement("GPRankNameStarText").characterSize = m_RankNameStarText.GetComponent<SpriteText>().characterSize;

    con.GetTextElement("GPRankNameYearText").transform.position = m_RankNameYearText.GetComponent<SpriteText>().transform.position;
    con.GetTextElement("GPRankNameYearText").characterSize = m_RankNameYearText.GetComponent<SpriteText>().characterSize;

    con.GetTextElement("GPRankNameText").transform.position = m_RankNameText.GetComponent<SpriteText>().transform.position;
    con.GetTextElement("GPRankNameText").characterSize = m_RankNameText.GetComponent<SpriteText>().characterSize;
    
    con.GetTextElement("GPRankPosition").transform.position = m_RankPosition.GetComponent<SpriteText>().transform.position;
    con.GetTextElement("GPRankPosition").characterSize = m_RankPosition.GetComponent<SpriteText>().characterSize;

    con.GetTextElement("GPRankRecord1").transform.position = m_RankRecord1.GetComponent<SpriteText>().transform.position;
    con.GetTextElement("GPRankRecord1").characterSize = m_RankRecord1.GetComponent<SpriteText>().characterSize;

    con.GetTextElement("GPRankRecord2").transform.position = m_RankRecord2.GetComponent<SpriteText>().transform.position;
    con.GetTextElement("GPRankRecord2").characterSize = m_RankRecord2.GetComponent<SpriteText>().characterSize;

    // Hiding the scene row here keeps it out of view after each added row.
    m_RankPrefab.SetActive(false);
  }

  /// <summary>
  /// Removes every row that AddPlayerRank appended; the header cells and templates are separate
  /// objects and stay in place.
  /// </summary>
  public void ClearRank()
  {
    m_RankList.GetComponent<UIScrollList>().ClearList(true);
  }

  /// <summary>
  /// The slider is not cached in a field, so it is found by name on every call and must be active
  /// at that moment.
  /// </summary>
  public float GetScrollPosition()
  {
    return GameObject.Find("ListSlider").GetComponent<UISlider>().Value;
  }

  /// <summary>
  /// Pairs with GetScrollPosition: a value read before ClearRank and repopulation can be written
  /// back afterwards through this method.
  /// </summary>
  public void SetScrollPosition(float position)
  {
    GameObject.Find("ListSlider").GetComponent<UISlider>().Value = position;
  }
}
