/*
 * Caches references to scene objects for a global UI: a payment panel with two rows of six charge
 * entries, a top bar, a shortcut bar, and boast and broadcast panels. Init looks up each object by
 * exact name with GameObject.Find and stores it in a public field for other code to read. Find
 * returns null for any object that is inactive or absent at that moment, so Init must run while
 * these objects exist and are active.
 */
using UnityEngine;

/// <summary>
/// References to the star, bonus and button objects of one charge entry; Init leaves m_UID at its
/// default of 0.
/// </summary>
public class ChargeGroup
{
    public uint             m_UID;
    public GameObject m_Star;
    public GameObject m_Bonus;
    public GameObject m_Button;
}

public class GlobalUI
{
    public GameObject    m_PaymentGroup;
    public GameObject    m_PaymentTitle;
    public GameObject    m_PaymentGoldGroup;
    public GameObject    m_PaymentStarGroup;
    /// <summary>
    /// Six entries each, indexed 0 to 5, for the gold and star rows of the payment panel.
    /// </summary>
    public ChargeGroup[] m_Gold;
    public ChargeGroup[] m_Star;
    
    public GameObject m_TopBarGroup;
    public GameObject m_TeamLogo;
    public GameObject m_TeamName;
    public GameObject m_CashText;
    public GameObject m_MoneyText;

    public GameObject m_ShortcutGroup;
    public GameObject m_ShortcutGroup_MissionPush;
    public GameObject m_ShortcutBackBtn;
    public GameObject m_ShortcutBackBtnStr;

    public GameObject m_TopBarTeamRateIcon;
    public GameObject m_TopBarTeamRateIconValue;
    public GameObject m_TopBarTeamRateProgress;

    public GameObject m_UserBoastGroup;
    public GameObject m_UserBoastCardYear;
    public GameObject m_UserBoastCardGrade;
    public GameObject m_UserBoastCardName;
    public GameObject m_UserBoastText1;
    public GameObject m_UserBoastText2;
    public GameObject m_UserBoastBack1;
    public GameObject m_UserBoastBack2;
    public GameObject m_UserBoastBack3;

    public GameObject m_BroadCastGroup;
    public GameObject m_BroadCastText;

    public GameObject m_ShortcutCount;
    public GameObject m_ShortcutPushIcon;

    public void Init()
    {
        m_PaymentGroup = GameObject.Find("PaymentGroup");
        m_PaymentTitle = GameObject.Find("PaymentTitle");
        m_PaymentGoldGroup = GameObject.Find("PaymentGoldGroup");
        m_PaymentStarGroup = GameObject.Find("PaymentStarGroup");

        // Both arrays have a fixed length of 6, matching the loop bound below; changing one
        // without the other leaves null slots or overruns the arrays.
        m_Gold = new ChargeGroup[6];
        m_Star = new ChargeGroup[6];

        for (int i = 0; i < 6; i++)
        {
            m_Gold[i] = new ChargeGroup();
            // Index i maps to suffix i + 1, so i = 0 finds "Gold1Star" and i = 5 finds
            // "Gold6Star".
            m_Gold[i].m_Star = GameObject.Find("Gold" + (i + 1) + "Star");
            m_Gold[i].m_Bonus = GameObject.Find("Gold" + (i + 1) + "Bonus");
            m_Gold[i].m_Button = GameObject.Find("Gold" + (i + 1) + "Button");

            m_Star[i] = new ChargeGroup();
            m_Star[i].m_Star = GameObject.Find("Star" + (i + 1) + "Star");
            m_Star[i].m_Bonus = GameObject.Find("Star" + (i + 1) + "Bonus");
            m_Star[i].m_Button = GameObject.Find("Star" + (i + 1) + "Button");
        }

        m_TopBarGroup = GameObject.Find("TopBarGroup");
        m_TeamLogo  = GameObject.Find("TeamLogo");
        m_TeamName  = GameObject.Find("TeamName");
        m_CashText  = GameObject.Find("CashText");
        m_MoneyText = GameObject.Find("MoneyText");

        m_ShortcutGroup = GameObject.Find("ShortcutGroup");
        // Field names and scene object names don't always match, so any lookup change must use the
        // scene name, not the field name.
        m_ShortcutGroup_MissionPush = GameObject.Find("Shortcut_MissionPushIcon");

        m_UserBoastGroup   = GameObject.Find("UserBoastGroup");
        m_UserBoastText1   = GameObject.Find("UserBoastText1");
        m_UserBoastText2   = GameObject.Find("UserBoastText2");
        m_UserBoastBack1    = GameObject.Find("UserBoastBack1");
        m_UserBoastBack2    = GameObject.Find("UserBoastBack2");
        m_UserBoastBack3    = GameObject.Find("UserBoastBack3");
        m_UserBoastCardYear = GameObject.Find("UserBoastCardYearText");
        // The grade field is filled from the object named "UserBoastCardStarText".
        m_UserBoastCardGrade = GameObject.Find("UserBoastCardStarText");
        m_UserBoastCardName = GameObject.Find("UserBoastCardText");

        m_TopBarTeamRateIcon = GameObject.Find("TopBarTeamRateIcon");
        m_TopBarTeamRateIconValue = GameObject.Find("TopBarTeamRateIconValue");
        m_TopBarTeamRateProgress = GameObject.Find("TopBarTeamRateProgress");

        m_BroadCastGroup = GameObject.Find("BroadCastGroup");
        m_BroadCastText = GameObject.Find("BroadCastText");
        m_ShortcutCount = GameObject.Find("Shortcut_MailCount");
        m_ShortcutPushIcon = GameObject.Find("Shortcut_MailPushIcon");
        m_ShortcutBackBtn = GameObject.Find("Shortcut_BackButton");
        m_ShortcutBackBtnStr = GameObject.Find("Shorcut_BackStatic");

    }
}
