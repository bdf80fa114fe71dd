/*
 * Drives a league result popup. It looks up the result, trophy and reward objects by name once,
 * then lets callers fill the rank text, pick one of five trophy icons, and fill a reward row from
 * the item table with a name, count and icon texture. Initialize has to run before any setter,
 * since every setter dereferences the cached objects.
 */
using UnityEngine;

public class LeagueResultPopupUI
{
    private GameObject m_TitleText;
    private GameObject m_LeagueResultGroup;
    private GameObject m_LeagueResultRankText;
    private GameObject m_LeagueResultText;

    public GameObject m_Trophy1Icon;
    public GameObject m_Trophy2Icon;
    public GameObject m_Trophy3Icon;
    public GameObject m_Trophy4Icon;
    public GameObject m_Trophy5Icon;

    private GameObject m_LeagueRewardGroup;
    private GameObject m_LeagueRewardNameText;
    private GameObject m_LeagueRewardDesc;
    private GameObject m_LeagueEndRewardItemIcon;
    private GameObject m_LeagueEndRewardItemCount;
    private GameObject m_LeagueEndRewardItemCountBack;
    private GameObject m_LeagueResultCloseButton;

    void Start()
    {
        Initialize();
    }

    public void Initialize()
    {
        AttachUI();
    }

    /// <summary>
    /// Each lookup uses GameObject.Find, which skips inactive objects, so this has to run while the
    /// result, trophy and reward objects are active; otherwise the field stays null and the
    /// matching setter throws.
    /// </summary>
    private void AttachUI()
    {
        m_TitleText = GameObject.Find("LeagueResultTitleText");
        m_LeagueResultGroup = GameObject.Find("LeagueResultGroup");
        m_LeagueResultRankText = GameObject.Find("LeagueResultRankText");
        m_LeagueResultText = GameObject.Find("LeagueResultText");

        m_Trophy1Icon = GameObject.Find("SeasonTrophy1Icon");
        m_Trophy2Icon = GameObject.Find("SeasonTrophy2Icon");
        m_Trophy3Icon = GameObject.Find("SeasonTrophy3Icon");
        m_Trophy4Icon = GameObject.Find("SeasonTrophy4Icon");
        m_Trophy5Icon = GameObject.Find("SeasonTrophy5Icon");

        m_LeagueRewardGroup = GameObject.Find("LeagueRewardGroup");
        m_LeagueRewardNameText = GameObject.Find("LeagueRewardNameText");
        m_LeagueRewardDesc = GameObject.Find("LeagueRewardDesc");
        m_LeagueEndRewardItemIcon = GameObject.Find("LeagueEndRewardItemIcon");
        m_LeagueEndRewardItemCount = GameObject.Find("LeagueEndRewardItemCount");
        m_LeagueEndRewardItemCountBack = GameObject.Find("LeagueEndRewardItemCountBack");
        m_LeagueResultCloseButton = GameObject.Find("LeagueResultCloseButton");
    }

    /// <summary>
    /// Toggles the same group as ShowLeagueResultGroup, so either call shows or hides the whole
    /// result section.
    /// </summary>
    public void ShowUI(bool show)
    {
        m_LeagueResultGroup.SetActive(show);
    }

    public void SetTitle(string text)
    {
        m_TitleText.GetComponent<SpriteText>().Text = text;
    }

    public void ShowLeagueResultGroup(bool show)
    {
        m_LeagueResultGroup.SetActive(show);
    }

    public void SetLeagueResultRank(int rank)
    {
        BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        // String 220228 is appended right after the number with no space, so rank 3 becomes "3"
        // immediately followed by that string.
        m_LeagueResultRankText.GetComponent<SpriteText>().Text = rank + commonStringTbl.GetString(220228);
    }

    public void ShowLeagueResultRank(bool show)
    {
        m_LeagueResultRankText.SetActive(show);
    }

    /// <summary>
    /// All five icons are hidden first, so exactly one is visible even when the rank changes
    /// between calls. Ranks 1 to 4 pick their own icon; any other value, including 0, negatives and
    /// 5 or higher, falls to the fifth.
    /// </summary>
    public void SetLeagueResultTrophy(int rank)
    {
        m_Trophy1Icon.SetActive(false);
        m_Trophy2Icon.SetActive(false);
        m_Trophy3Icon.SetActive(false);
        m_Trophy4Icon.SetActive(false);
        m_Trophy5Icon.SetActive(false);

        switch (rank)
        {
            case 1:
                m_Trophy1Icon.SetActive(true);
                break;
            case 2:
                m_Trophy2Icon.SetActive(true);
                break;
            case 3:
                m_Trophy3Icon.SetActive(true);
                break;
            case 4:
                m_Trophy4Icon.SetActive(true);
                break;
            default:
                m_Trophy5Icon.SetActive(true);
                break;

        }
    }

    public void SetLeagueResultText(string text)
    {
        m_LeagueResultText.GetComponent<SpriteText>().Text = text;
    }

    public void ShowLeagueRewardGroup(bool show)
    {
        m_LeagueRewardGroup.SetActive(show);
    }

    public void SetLeagueRewardDesc(string text)
    {
        // The text is passed through Utility.GetLinePeedText before display rather than assigned
        // as given.
        string linePeedText = Utility.GetLinePeedText(text);
        m_LeagueRewardDesc.GetComponent<SpriteText>().Text = linePeedText;
    }

    public void SetLeagueRewardItem(uint itemUID, uint itemCount)
    {
        BItemTBL itemTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        ItemInfo itemInfo = null;

        if (itemTable.FindFromTBL(itemUID, out itemInfo))
        {
        }

        // Point rewards fold the amount into the name line, e.g. count 500 gives "500", a space,
        // string 220271, a space, string 220238, and the separate count badge and its background
        // are hidden.
        if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
        {
            BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

            m_LeagueRewardNameText.GetComponent<SpriteText>().Text = itemCount + " " + commonStringTbl.GetString(220271) + " " + commonStringTbl.GetString(220238);
            m_LeagueEndRewardItemCount.SetActive(false);
            m_LeagueEndRewardItemCountBack.SetActive(false);
        }
        else
        {
            // Other items show their own name and put the count in the badge, which is re-enabled
            // here because a previous point reward may have hidden it.
            m_LeagueRewardNameText.GetComponent<SpriteText>().Text = itemInfo.ItemName;
            m_LeagueEndRewardItemCount.SetActive(true);
            m_LeagueEndRewardItemCountBack.SetActive(true);
            m_LeagueEndRewardItemCount.GetComponent<SpriteText>().Text = itemCount.ToString();
        }

        // The icon is loaded from the "AssetBundle_Texture_Icon" bundle at "Texture/" plus the
        // item's icon name, and is cast to Texture2D before being set on the button.
        string iconPath = "Texture/" + itemInfo.ItemIcon;

        m_LeagueEndRewardItemIcon.GetComponent<UIButton>().SetTexture((AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", iconPath) as Texture2D));
    }

    public void SetLeagueResultCloseButtonText(string text)
    {
        m_LeagueResultCloseButton.GetComponent<UIButton>().Text = text;
    }

    void Update()
    {

    }
}
