/*
 * Finds the league-target scene's widgets by name and writes text, achievement icons and reward
 * details into them. Initialize must run first: it loads UI layout info and then caches the widget
 * references with GameObject.Find, which returns only active objects, and every setter that
 * follows dereferences those cached references. The scene manager fills the three target rows
 * once, then pushes the selected target's title, description, reward and current record through
 * the setters.
 */
using UnityEngine;

/// <summary>
/// Pairs the achievement icon with the title text of one target row; one instance each is built for
/// the team, batter and pitcher rows.
/// </summary>
public class LeagueTargetList
{
    public GameObject m_AchievementIcon;
    public GameObject m_Text;
}

public class LeagueTargetSceneUI
{
    private GameObject m_Title;
    private GameObject m_Description;
    private GameObject m_CurrentRecord;

    private GameObject m_LeagueTargetGroup;
    private LeagueTargetList m_TeamTarget;
    private LeagueTargetList m_BatterTarget;
    private LeagueTargetList m_PitcherTarget;

    private GameObject m_LeagueRewardGroup;
    private GameObject m_LeagueRewardNameText;
    private GameObject m_LeagueEndRewardItemIcon;
    private GameObject m_LeagueEndRewardItemCount;
    private GameObject m_LeagueEndRewardItemCountBack;
    
    void Start()
    {
        
    }

    public void Initialize()
    {
        UIAdjustTool adjust = new UIAdjustTool();
        adjust.LoadUIInfo();

        AttachUI();
    }

    /// <summary>
    /// Each name must match an object that is active in the scene when this runs; a name that finds
    /// nothing leaves its field null, and the setter that uses it fails later.
    /// </summary>
    private void AttachUI()
    {
        m_Title = GameObject.Find("Title");
        m_Description = GameObject.Find("Description");
        m_CurrentRecord = GameObject.Find("CurrentRecord");

        // LeagueTarget
        m_LeagueTargetGroup = GameObject.Find("LeagueTargetGroup");
        m_TeamTarget = new LeagueTargetList();
        m_TeamTarget.m_AchievementIcon = GameObject.Find("TeamTargetAchievementIcon");
        m_TeamTarget.m_Text = GameObject.Find("TeamTargetText");
        
        m_BatterTarget = new LeagueTargetList();
        m_BatterTarget.m_AchievementIcon = GameObject.Find("BatterTargetAchievementIcon");
        m_BatterTarget.m_Text = GameObject.Find("BatterTargetText");
        
        m_PitcherTarget = new LeagueTargetList();
        m_PitcherTarget.m_AchievementIcon = GameObject.Find("PitcherTargetAchievementIcon");
        m_PitcherTarget.m_Text = GameObject.Find("PitcherTargetText");

        // LeagueReward
        m_LeagueRewardGroup = GameObject.Find("LeagueRewardGroup");
        m_LeagueRewardNameText = GameObject.Find("LeagueRewardNameText");
        m_LeagueEndRewardItemIcon = GameObject.Find("LeagueEndRewardItemIcon");
        m_LeagueEndRewardItemCount = GameObject.Find("LeagueEndRewardItemCount");
        m_LeagueEndRewardItemCountBack = GameObject.Find("LeagueEndRewardItemCountBack");
    }

    public void SetTitle(string text)
    {
        m_Title.GetComponent<SpriteText>().Text = text;
    }

    public void SetDescription(string description)
    {
        // The description passes through Utility.GetLinePeedText before it is displayed, rather
        // than being shown exactly as stored.
        string text = Utility.GetLinePeedText(description);
        m_Description.GetComponent<SpriteText>().Text = text;
    }

    public void ShowLeagueRewardGroup(bool show)
    {
        m_LeagueRewardGroup.SetActive(show);
    }

    /// <summary>
    /// Looks the item up in the item table; an unknown UID returns at once, so the reward name,
    /// count and icon keep whatever the previous call set.
    /// </summary>
    public void SetLeagueRewardItem(uint itemUID, uint itemCount)
    {
        BItemTBL itemTBL = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
        ItemInfo itemInfo = null;
        if (!itemTBL.FindFromTBL(itemUID, out itemInfo))
        {
            return;
        }

        // Point items are shown as one sentence built from the count and two common strings, with
        // the count badge and its backing hidden; any other item shows its own name and a visible
        // count badge, for example 3 when itemCount is 3.
        if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
		{
            BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
            m_LeagueRewardNameText.GetComponent<SpriteText>().Text = itemCount + " " + stringTBL.GetString(220271) + " " + stringTBL.GetString(220238);
            m_LeagueEndRewardItemCount.SetActive(false);
            m_LeagueEndRewardItemCountBack.SetActive(false);
        }
        else
        {
            m_LeagueRewardNameText.GetComponent<SpriteText>().Text = itemInfo.ItemName;
            m_LeagueEndRewardItemCount.SetActive(true);
            m_LeagueEndRewardItemCountBack.SetActive(true);
            m_LeagueEndRewardItemCount.GetComponent<SpriteText>().Text = itemCount.ToString();
        }

        // The icon is loaded from the icon asset bundle by the path "Texture/" plus the table's
        // icon name, and applied as the button's texture.
        string leagueEndRewardItemIconPath = "Texture/" + itemInfo.ItemIcon;
        m_LeagueEndRewardItemIcon.GetComponent<UIButton>().SetTexture(
            AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", leagueEndRewardItemIconPath) as Texture2D);

    }

    public void ShowLeagueTargetGroup(bool show)
    {
        m_LeagueTargetGroup.SetActive(show);
    }

    public void SetTeamTargetTitle(string text)
    {
        m_TeamTarget.m_Text.GetComponent<SpriteText>().Text = text;
    }

    /// <summary>
    /// The icon is visible only while the target is achieved, so passing false hides it.
    /// </summary>
    public void SetTeamTargetAchieve(bool achieve)
    {
        m_TeamTarget.m_AchievementIcon.SetActive(achieve);
    }

    public void SetBatterTargetTitle(string text)
    {
        m_BatterTarget.m_Text.GetComponent<SpriteText>().Text = text;
    }
    
    public void SetBatterTargetAchieve(bool achieve)
    {
        m_BatterTarget.m_AchievementIcon.SetActive(achieve);
    }

    public void SetPitcherTargetTitle(string text)
    {
        m_PitcherTarget.m_Text.GetComponent<SpriteText>().Text = text;
    }

    public void SetPitcherTargetAchieve(bool achieve)
    {
        m_PitcherTarget.m_AchievementIcon.SetActive(achieve);
    }

    public void SetCurrentRecord(string text)
    {
        m_CurrentRecord.GetComponent<SpriteText>().Text = text;
    }

    public void SetSelectTeamGoal()
    {
		
	}
}
