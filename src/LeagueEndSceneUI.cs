/*
 * Finds the league-end scene's UI objects by name and drives them. LeagueTrophyTable groups the
 * objects of one season row. LeagueEndSceneUI caches seven such rows, three reward buttons and the
 * reward result widgets in AttachUI. It then exposes setters that LeagueEndSceneManager calls to
 * fill in text, show groups and mark trophies. Initialize must run before any setter, because
 * every setter uses fields that AttachUI fills, and GlobalData's level manager must already be set
 * for the table lookups.
 */
using UnityEngine;

/// <summary>
/// Objects of one season row, each found by "Season{n}" plus a suffix; SetLeagueEndRank leaves at
/// most one of the five trophy icons shown.
/// </summary>
public class LeagueTrophyTable
{
    public GameObject m_Group = null;
    public GameObject m_Trophy1Icon = null;
    public GameObject m_Trophy2Icon = null;
    public GameObject m_Trophy3Icon = null;
    public GameObject m_Trophy4Icon = null;
    public GameObject m_Trophy5Icon = null;
    public GameObject m_SeasonText = null;
    public GameObject m_RankText = null;
}

public class LeagueEndSceneUI
{
	public LeagueEndSceneUI() {}

    // Rank Table
    private GameObject m_BackGround = null;
    private GameObject m_LeagueEndRankTableBack = null;
    private GameObject m_TitleText = null;
    private GameObject m_LeagueEndRankTableGroup = null;
    private LeagueTrophyTable[] m_SeasonTrophyList = null;


    // Reward Select
    private GameObject m_LeagueEndRewardSelectGroup = null;
    private GameObject[] m_ItemList = null;
    private GameObject m_LeagueEndRewardSelectDesc = null;

    // Reward Result
    private GameObject m_LeagueEndRewardResultGroup = null;
    private GameObject m_LeagueEndRewardItemNameText = null;
    private GameObject m_LeagueEndRewardDesc = null;
    private GameObject m_LeagueEndRewardItemIcon = null;
    private GameObject m_LeagueEndRewardItemCount = null;
    private GameObject m_LeagueEndRewardItemCountBack = null;
    private GameObject m_LeagueEndRankTableDesc = null;


    private void Start()
	{
		Initialize();
	}

    /// <summary>
    /// Loads the scene's UI layout info before AttachUI looks the objects up by name.
    /// </summary>
    public void Initialize()
    {
		UIAdjustTool adjust = new UIAdjustTool();
		adjust.LoadUIInfo();
		
		AttachUI();
    }

    void AttachUI()
    {
        // Rank Table
        m_BackGround = GameObject.Find("BackGround");
        m_LeagueEndRankTableBack = GameObject.Find("LeagueEndRankTableBack");
        m_TitleText = GameObject.Find("TitleText");
        m_LeagueEndRankTableGroup = GameObject.Find("LeagueEndRankTableGroup");
        string str = null;
        // Seven rows, with season n at index n - 1; for example, index 0 reads Season1Rank,
        // Season1Trophy1Icon and so on.
        m_SeasonTrophyList = new LeagueTrophyTable[7];
        for (int i = 0; i < 7; i++)
        {
            str = "Season" + (i + 1);

            m_SeasonTrophyList[i] = new LeagueTrophyTable();
            m_SeasonTrophyList[i].m_Group = GameObject.Find(str + "Rank");
            m_SeasonTrophyList[i].m_Trophy1Icon = GameObject.Find(str + "Trophy1Icon");
            m_SeasonTrophyList[i].m_Trophy2Icon = GameObject.Find(str + "Trophy2Icon");
            m_SeasonTrophyList[i].m_Trophy3Icon = GameObject.Find(str + "Trophy3Icon");
            m_SeasonTrophyList[i].m_Trophy4Icon = GameObject.Find(str + "Trophy4Icon");
            m_SeasonTrophyList[i].m_Trophy5Icon = GameObject.Find(str + "Trophy5Icon");
            m_SeasonTrophyList[i].m_SeasonText = GameObject.Find(str + "SeasonText");
            m_SeasonTrophyList[i].m_RankText = GameObject.Find(str + "RankText");
        }


        // Reward Select
        m_LeagueEndRewardSelectGroup = GameObject.Find("LeagueEndRewardSelectGroup");
        // Index i maps to LeagueEndRewardButton{i+1}. m_ItemList holds each button's selection
        // highlight (ItemIconBack), hidden at start, and every button icon gets the same fixed
        // texture.
        m_ItemList = new GameObject[3];
        for( int i = 0; i < 3; ++i )
        {
            str = "LeagueEndRewardButton" + (i + 1);
            m_ItemList[i] = GameObject.Find(str + "ItemIconBack");
            m_ItemList[i].SetActive(false);

            UIButton btn = GameObject.Find(str + "ItemIcon").GetComponent<UIButton>();
            string pAssetName = "Texture/Icon/Item40100001";
            btn.SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", pAssetName) as Texture2D); 
        }
        m_LeagueEndRewardSelectDesc = GameObject.Find("LeagueEndRewardSelectDesc");


        // Reward Result
        m_LeagueEndRewardResultGroup = GameObject.Find("LeagueEndRewardResultGroup");
        m_LeagueEndRewardItemNameText = GameObject.Find("LeagueEndRewardItemNameText");
        m_LeagueEndRewardDesc = GameObject.Find("LeagueEndRewardDesc");
        m_LeagueEndRewardItemIcon = GameObject.Find("LeagueEndRewardItemIcon");

        m_LeagueEndRewardItemCount = GameObject.Find("LeagueEndRewardItemCount");
        m_LeagueEndRewardItemCountBack = GameObject.Find("LeagueEndRewardItemCountBack");
        m_LeagueEndRankTableDesc = GameObject.Find("LeagueEndRankTableDesc");

        BCommonStringTBL commonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        // The complete button's label comes from the common string table, so the level manager
        // must already be registered in GlobalData.
        GameObject.Find("CompleteButton").GetComponent<UIButton>().Text = commonStringTBL.GetString(220340);

    }


    /// <summary>
    /// The rank table has its own background, so showing it hides the general BackGround, and
    /// hiding it does the reverse.
    /// </summary>
    public void SetRankTableBackGround(bool b)
    {
        if(b)
        {
            m_BackGround.SetActive(false);
            m_LeagueEndRankTableBack.SetActive(true);
        }
        else
        {
            m_BackGround.SetActive(true);
            m_LeagueEndRankTableBack.SetActive(false);
        }
    }

    public void SetTitle(string text)
    {
        m_TitleText.GetComponent<SpriteText>().Text = text;
    }

    public void ShowLeagueEndRankTableGroup(bool show)
    {
        m_LeagueEndRankTableGroup.SetActive(show);
        SetRankTableBackGround(show);
    }

    /// <summary>
    /// season is a 0-based row index, displayed as season + 1. All trophies are cleared first, and
    /// rank 0 leaves the row with empty rank text and no trophy. Ranks 1 to 4 each light their own
    /// icon, and any higher rank lights Trophy5Icon; for example, rank 7 shows Trophy5Icon with the
    /// text 7 followed by a table string.
    /// </summary>
    public void SetLeagueEndRank(int season, int rank)
    {
        BCommonStringTBL commonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        m_SeasonTrophyList[season].m_SeasonText.GetComponent<SpriteText>().Text = (season + 1) + commonStringTBL.GetString(220143);

        m_SeasonTrophyList[season].m_Trophy1Icon.SetActive(false);
        m_SeasonTrophyList[season].m_Trophy2Icon.SetActive(false);
        m_SeasonTrophyList[season].m_Trophy3Icon.SetActive(false);
        m_SeasonTrophyList[season].m_Trophy4Icon.SetActive(false);
        m_SeasonTrophyList[season].m_Trophy5Icon.SetActive(false);

        if (rank == 0)
        {
            m_SeasonTrophyList[season].m_RankText.GetComponent<SpriteText>().Text = "";
            return;
        }

        // Only a nonzero rank activates the row's group; the rank-0 path leaves its active state
        // unchanged.
        m_SeasonTrophyList[season].m_Group.SetActive(true);
        m_SeasonTrophyList[season].m_RankText.GetComponent<SpriteText>().Text = rank + commonStringTBL.GetString(220228);

        switch (rank)
        {
            case 1:
                m_SeasonTrophyList[season].m_Trophy1Icon.SetActive(true);
                break;
            case 2:
                m_SeasonTrophyList[season].m_Trophy2Icon.SetActive(true);
                break;
            case 3:
                m_SeasonTrophyList[season].m_Trophy3Icon.SetActive(true);
                break;
            case 4:
                m_SeasonTrophyList[season].m_Trophy4Icon.SetActive(true);
                break;
            default:
                m_SeasonTrophyList[season].m_Trophy5Icon.SetActive(true);
                break;
        }
   }

    public void ShowLeagueEndRewardSelectGroup(bool show)
    {
        m_LeagueEndRewardSelectGroup.SetActive(show);
    }

    /// <summary>
    /// idx runs from 0 to 2, matching LeagueEndRewardButton1 to 3.
    /// </summary>
    public void SetLeagueEndRewardItemSelect(int idx, bool select)
    {
        m_ItemList[idx].SetActive(select);
    }

    public void SetLeagueEndRewardSelectDesc(string desc)
    {
        m_LeagueEndRewardSelectDesc.GetComponent<SpriteText>().Text = desc;
    }


    public void ShowLeagueEndRewardResultGroup(bool show)
    {
        m_LeagueEndRewardResultGroup.SetActive(show);
    }

    /// <summary>
    /// Looks the UID up in the item table. A point item shows the count inside the name text, for
    /// example 500 followed by two table strings, and hides the count badge. Any other item shows
    /// its name, with the count in the badge. Either way, the icon texture is loaded from the icon
    /// asset bundle at "Texture/" plus the item's icon path.
    /// </summary>
    public void SetLeagueRewardItem(uint itemUID, uint itemCount)
    {
        BItemTBL itemTBL = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
        ItemInfo itemInfo = null;
        if (itemTBL.FindFromTBL(itemUID, out itemInfo) == true)
        {
        }

        if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
        {
            BCommonStringTBL commonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
            m_LeagueEndRewardItemNameText.GetComponent<SpriteText>().Text = itemCount + " " + commonStringTBL.GetString(220271) + " " + commonStringTBL.GetString(220238);
            m_LeagueEndRewardItemCount.SetActive(false);
            m_LeagueEndRewardItemCountBack.SetActive(false);
        }
        else
        {
            m_LeagueEndRewardItemNameText.GetComponent<SpriteText>().Text = itemInfo.ItemName;
            m_LeagueEndRewardItemCount.SetActive(true);
            m_LeagueEndRewardItemCountBack.SetActive(true);
            m_LeagueEndRewardItemCount.GetComponent<SpriteText>().Text = itemCount.ToString();
        }
        string pAssetName = "Texture/" + itemInfo.ItemIcon;
        m_LeagueEndRewardItemIcon.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", pAssetName) as Texture2D);
    }

    public void SetLeagueEndRewardDesc(string desc)
    {
        m_LeagueEndRewardDesc.GetComponent<SpriteText>().Text = desc;
    }

    public void SetLeagueEndRankTableDesc(string desc)
    {
        m_LeagueEndRankTableDesc.GetComponent<SpriteText>().Text = desc;
    }
}
