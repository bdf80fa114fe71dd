/*
 * Fills a popup showing one player's card, captions, details and an optional reward, using scene
 * objects looked up by name. Initialize must run before anything else: it binds every field with
 * GameObject.Find, creates the card display hidden, and writes the fixed captions from the common
 * string table. Each setter afterwards writes one value into a SpriteText or UIButton on one of
 * those objects. The card is a separate PlayerCardDisplay object, so ShowUI toggles it alongside
 * the group, and each DisplayPlayerInfo call re-places it at a marker object. Reward setup reads
 * the item table and switches between a point layout and an item-with-count layout.
 */
using System.Text;
using UnityEngine;

public class LeaguePlayerPopupUI
{
    /// <summary>
    /// Root object for the popup's scene elements. ShowUI switches it on or off together with the
    /// card display.
    /// </summary>
    private GameObject m_MonthPlayerGroup;
    private GameObject m_TitleText;

    // EUI : MonthPlayer
    private GameObject m_MonthPlayerTitle;
    private GameObject m_MonthPlayerStarText;
    private GameObject m_MonthPlayerYearText;
    private GameObject m_MonthPlayerNameText;
    private GameObject m_MonthPlayerTeamTitle;
    private GameObject m_MonthPlayerTeamLogo1;
    private GameObject m_MonthPlayerPositionTitle;
    private GameObject m_MonthPlayerPositionText;
    private GameObject m_MonthPlayerGPTitle;
    private GameObject m_MonthPlayerGPText;
    private GameObject m_MonthPlayerCardInfo_Pos;
    /// <summary>
    /// Not found in the scene like the other fields. AttachUI creates it, and this popup owns it.
    /// </summary>
    private PlayerCardDisplay m_MonthPlayerCard;

    private GameObject m_MonthPlayerRewardGroup;
    private GameObject m_MonthPlayerRewardNameText;
    private GameObject m_MonthPlayerRewardDesc;
    private GameObject m_MonthPlayerRewardItemIcon;
    private GameObject m_MonthPlayerRewardItemCount;
    private GameObject m_MonthPlayerRewardItemCountBack;

    private GameObject m_MonthPlayerCloseButton;

    /// <summary>
    /// The constructor does no setup. Until Initialize runs, every field is null, so any setter
    /// called first throws a NullReferenceException.
    /// </summary>
    public LeaguePlayerPopupUI()
    {

    }

    void Start()
    {
        Initialize();
    }

    public void Initialize()
    {
        // AttachUI must come before SetPlayerTitle, because SetPlayerTitle writes into title
        // objects that only AttachUI assigns.
        AttachUI();
        SetPlayerTitle();
    }

    void AttachUI()
    {
        // GameObject.Find returns only an active object with that exact name. If the object is
        // missing or inactive, the field stays null and its setter fails later.
        m_TitleText = GameObject.Find("MonthPlayerTitleText");
        m_MonthPlayerGroup = GameObject.Find("MonthPlayerGroup");

        // this is for month player
        m_MonthPlayerTitle = GameObject.Find("MonthPlayerTitle");
        m_MonthPlayerStarText = GameObject.Find("MonthPlayerStarText");
        m_MonthPlayerYearText = GameObject.Find("MonthPlayerYearText");
        m_MonthPlayerNameText = GameObject.Find("MonthPlayerNameText");
        m_MonthPlayerTeamTitle = GameObject.Find("MonthPlayerTeamTitle");
        m_MonthPlayerTeamLogo1 = GameObject.Find("MonthPlayerTeamLogo1");
        m_MonthPlayerPositionTitle = GameObject.Find("MonthPlayerPositionTitle");
        m_MonthPlayerPositionText = GameObject.Find("MonthPlayerPositionText");
        m_MonthPlayerGPTitle = GameObject.Find("MonthPlayerGPTitle");
        m_MonthPlayerGPText = GameObject.Find("MonthPlayerGPText");
        m_MonthPlayerCardInfo_Pos = GameObject.Find("PlayerCardInfo_Pos");

        m_MonthPlayerRewardGroup = GameObject.Find("MonthPlayerRewardGroup");
        m_MonthPlayerRewardNameText = GameObject.Find("MonthPlayerRewardNameText");
        m_MonthPlayerRewardDesc = GameObject.Find("MonthPlayerRewardDesc");
        m_MonthPlayerRewardItemIcon = GameObject.Find("MonthPlayerRewardItemIcon");
        m_MonthPlayerRewardItemCount = GameObject.Find("MonthPlayerRewardItemCount");
        m_MonthPlayerRewardItemCountBack = GameObject.Find("MonthPlayerRewardItemCountBack");

        m_MonthPlayerCloseButton = GameObject.Find("MonthPlayerCloseButton");
        
        // this is for card display 
        m_MonthPlayerCard = new PlayerCardDisplay();
        m_MonthPlayerCard.Initialize();
        // The card starts hidden and only appears when ShowUI(true) is called.
        m_MonthPlayerCard.SetActive(false);
    }

    public void ShowUI(bool show)
    {
        m_MonthPlayerGroup.SetActive(show);
        // The card is not one of the found objects, so hiding the group alone does not hide it.
        m_MonthPlayerCard.SetActive(show);
    }

    public void SetTitle(string text)
    {
        m_TitleText.GetComponent<SpriteText>().Text = text;
    }

    public void SetMonthPlayerTeamMiniLogo(string text)
    {
        // `as Material` gives null when the resource is missing or is not a Material, and that
        // null is passed on to SetMaterial.
        UnityEngine.Material defaultMT = Resources.Load(text) as UnityEngine.Material;
        m_MonthPlayerTeamLogo1.GetComponent<UIButton>().SetMaterial(defaultMT);
    }

    public void SetMonthPlayerStarText(string text)
    {
        m_MonthPlayerStarText.GetComponent<SpriteText>().Text = text;
    }

    public void SetMonthPlayerYearText(string text)
    {
        m_MonthPlayerYearText.GetComponent<SpriteText>().Text = text;
    }

    public void SetMonthPlayerNameText(string text)
    {
        m_MonthPlayerNameText.GetComponent<SpriteText>().Text = text;
    }

    public void SetMonthPlayerPositionText(string text)
    {
        m_MonthPlayerPositionText.GetComponent<SpriteText>().Text = text;
    }

    public void SetMonthPlayerGPText(string text)
    {
        m_MonthPlayerGPText.GetComponent<SpriteText>().Text = text;
    }

    public void DisplayPlayerInfo(PlayerCard playerCard)
    {
        m_MonthPlayerCard.DisplayPlayerCard(playerCard);
        // The card is placed at the world position of the PlayerCardInfo_Pos marker after it is
        // filled. Every call places it again, so a moved marker is picked up.
        m_MonthPlayerCard.AdjustPos(m_MonthPlayerCardInfo_Pos.transform.position);
    }

    /// <summary>
    /// Same as the PlayerCard overload but takes base info, with identical placement.
    /// </summary>
    public void DisplayPlayerInfo(BPlayerCardBaseInfo baseInfo)
    {
        m_MonthPlayerCard.DisplayPlayerCard(baseInfo);
        m_MonthPlayerCard.AdjustPos(m_MonthPlayerCardInfo_Pos.transform.position);
    }

    public void SetPlayerTitle()
    {
        // this is for basic title
        var commonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        // Captions come from the common string table by fixed numeric IDs.
        m_MonthPlayerTitle.GetComponent<SpriteText>().Text = commonTBL.GetString(220109u);
        m_MonthPlayerTeamTitle.GetComponent<SpriteText>().Text = commonTBL.GetString(220110u);
        m_MonthPlayerPositionTitle.GetComponent<SpriteText>().Text = commonTBL.GetString(220111u);
        m_MonthPlayerGPTitle.GetComponent<SpriteText>().Text = commonTBL.GetString(220112u);
    }

    public void ShowMonthPlayerRewardGroup(bool show)
    {
        m_MonthPlayerRewardGroup.SetActive(show);
    }

    public void SetMonthPlayerRewardDesc(string text)
    {
        m_MonthPlayerRewardDesc.GetComponent<SpriteText>().Text = text;
    }

    public void SetMonthPlayerRewardItem(uint itemUID, uint itemCount)
    {
        var itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        ItemInfo iteminfo = null;
        // FindFromTBL fills iteminfo through its out parameter. The name, category and icon path
        // below all read from it.
        if (itemTBL.FindFromTBL(itemUID, out iteminfo))
        {
        }

        // For point items the count goes inside the name line. For example, itemCount 500 gives
        // "500 " + string 220271 + " " + string 220238. The separate count badge and its back are
        // hidden so the count is not shown twice.
        if (iteminfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
        {
            var commonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            m_MonthPlayerRewardNameText.GetComponent<SpriteText>().Text = itemCount + " "+ commonTBL.GetString(220271u)
                + " " + commonTBL.GetString(220238u);
            m_MonthPlayerRewardItemCount.SetActive(false);
            m_MonthPlayerRewardItemCountBack.SetActive(false);
        }
        else
        {
            // For other items the name shows alone and the count appears in the badge. For
            // example, itemCount 3 shows "3".
            m_MonthPlayerRewardNameText.GetComponent<SpriteText>().Text = iteminfo.ItemName;
            m_MonthPlayerRewardItemCount.SetActive(true);
            m_MonthPlayerRewardItemCountBack.SetActive(true);
            m_MonthPlayerRewardItemCount.GetComponent<SpriteText>().Text = itemCount.ToString();
        }

        // The icon path is "Texture/" plus ItemIcon, so an ItemIcon of "ball" loads "Texture/ball"
        // from the icon asset bundle. The result is cast to Texture2D.
        var itemIconPath = "Texture/" + iteminfo.ItemIcon;

        m_MonthPlayerRewardItemIcon.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", itemIconPath) as UnityEngine.Texture2D);
    }

    public void SetMonthPlayerCloseButtonText(string text)
    {
        // Sets the label of the close button itself, not a separate text object.
        m_MonthPlayerCloseButton.GetComponent<UIButton>().Text = text;
    }

    void Update()
    {
    }
}
