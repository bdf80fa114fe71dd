/*
 * Drives a two-sided player card widget. One of two Initialize overloads binds a widget tree:
 * either a named child of an existing object, whose children carry that name plus "_" as a prefix,
 * or a freshly instantiated prefab with no prefix. AttachUI then caches every front and back
 * sub-object by name. After that, one of two DisplayPlayerCard overloads fills only the face
 * currently selected by m_bFront, using either a runtime PlayerCard (base stats plus added stats
 * and upgrade levels) or base card info alone. ToggleTrun flips the face and redraws from
 * whichever source was stored last, and SetActive shows the root with the matching face.
 */
using UnityEngine;

public class PlayerCardDisplay
{
    // Slot indices at or past eCSI_ADD are the inventory's extend-slot button (the marker
    // TeamManagementSceneUI.GetSelectedTwoSlotInven returns).
    public enum CARD_SLOT_INDEX
    {
        eCSI_ADD = 100,
    }

    /// <summary>
    /// Root of the widget tree. Every lookup in AttachUI starts from it, and SetActive and
    /// AdjustPos act on it directly.
    /// </summary>
    private GameObject m_RootObj = null;

    /// <summary>
    /// Prefix put in front of every child name searched by AttachUI. It is "&lt;rootObjName&gt;_"
    /// for a named child and empty for the prefab, so "Front" is searched as "Card_Front" when
    /// rootObjName is "Card".
    /// </summary>
    private string m_RootName;

    // Card 컴포넌트
    private bool m_bFront = true;

    /// <summary>
    /// Face containers. SetActive(true) and ToggleTrun always set one of them active and the other
    /// inactive, chosen by m_bFront.
    /// </summary>
    private GameObject m_CardFrontGroup = null;
    private GameObject m_Grade = null;
    private GameObject m_Enchant = null;
    private GameObject m_Logo = null;
    private GameObject m_Photo = null;
    private GameObject m_PlayerName = null;
    private GameObject m_Position = null;
    private GameObject m_Kind = null;
    private GameObject m_KindBG = null;
    /// <summary>
    /// m_Icon is found under the name "Front_EliteGrade" and is hidden whenever the base info has
    /// no icon file name.
    /// </summary>
    private GameObject m_Icon = null;

    private GameObject m_CardBackGroup = null;
    /// <summary>
    /// Back-face arrays hold five stat rows (label, base gauge, add gauge, total-add gauge, value
    /// text) indexed 0..4, and m_Enchant_Slot holds twenty upgrade slots indexed 0..19. AttachUI
    /// allocates them, and Destroy and both DisplayPlayerCard overloads index them up to those
    /// exact lengths.
    /// </summary>
    private GameObject[] m_Name = null;
    private GameObject[] m_base_Gauge = null;
    private GameObject[] m_Add_Gauge = null;
    private GameObject[] m_Add_Gauge_TD = null;
    private GameObject[] m_Total_Value = null;
    private GameObject[] m_Enchant_Slot = null;

    /// <summary>
    /// Blocks only ToggleTrun. SetTurn and SetActive still change or apply the face while it is
    /// set.
    /// </summary>
    private bool m_bTurnLock = false;
    /// <summary>
    /// DisplayPlayerCard(PlayerCard) sets m_PlayerCard and rebuilds the base info from its card ID,
    /// while DisplayPlayerCard(BPlayerCardBaseInfo) clears m_PlayerCard. ToggleTrun picks which
    /// overload to redraw with by testing m_PlayerCard for null.
    /// </summary>
    private PlayerCard m_PlayerCard = null;
    private BPlayerCardBaseInfo m_PlayerCard_BaseInfo = null;

    /// <summary>
    /// Mirrors the last value passed to SetActive. It starts false, while Initialize leaves the
    /// root in whatever active state the scene or prefab gave it.
    /// </summary>
    public bool m_bActive = false;


    /// <summary>
    /// Releases the sub-objects cached by AttachUI; the root and the two face containers are not
    /// destroyed here. It indexes m_Name and m_Enchant_Slot with no check on the arrays themselves,
    /// so it needs a prior Initialize.
    /// </summary>
    public void Destroy()
    {
        GameObject.Destroy(m_Grade);
        GameObject.Destroy(m_Enchant);
        GameObject.Destroy(m_Logo);
        GameObject.Destroy(m_Photo);
        GameObject.Destroy(m_PlayerName);
        GameObject.Destroy(m_Position);
        GameObject.Destroy(m_Kind);
        GameObject.Destroy(m_KindBG);
        GameObject.Destroy(m_Icon);

        // Only m_Name[i] is tested. Once AttachUI completes, all five rows of every array are
        // filled together, so the other four arrays share its state.
        for (int i = 0; i < 5; ++i)
        {
            if (m_Name[i] != null)
            {
                GameObject.Destroy(m_Name[i]);
                GameObject.Destroy(m_base_Gauge[i]);
                GameObject.Destroy(m_Add_Gauge[i]);
                GameObject.Destroy(m_Add_Gauge_TD[i]);
                GameObject.Destroy(m_Total_Value[i]);
            }
        }

        for (int i = 0; i < 20; ++i)
        {
            if (m_Enchant_Slot[i] != null)
            {
                GameObject.Destroy(m_Enchant_Slot[i]);
            }
        }
    }

    /// <summary>
    /// Binds to an existing child. With rootObjName "Card", the root is rootObj's child "Card", and
    /// AttachUI looks for "Card_Front", "Card_Back_G1_Name" and so on. Transform.Find returns null
    /// for a missing child, so a missing name throws a NullReferenceException on .gameObject.
    /// </summary>
    public void Initialize(GameObject rootObj, string rootObjName)
    {
        m_RootObj = rootObj.transform.Find(rootObjName).gameObject;
        m_RootName = rootObjName + "_";

        AttachUI();

        // A blank base info is stored so that ToggleTrun has something to redraw before any
        // DisplayPlayerCard call.
        m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();

        // Selects the front as the logical face only. The containers' active flags stay as found
        // until SetActive or ToggleTrun runs.
        SetTurn(true);
    }

    /// <summary>
    /// Creates its own copy of the "UI/PlayerCardDisplay" prefab from Resources and lays it out
    /// with UIAdjustTool from the named UI info before binding. Names carry no prefix here, so the
    /// prefab's children must be called "Front", "Back", "Back_G1" and so on.
    /// </summary>
    public void Initialize()
    {
        m_RootObj = GameObject.Instantiate(Resources.Load("UI/PlayerCardDisplay")) as GameObject;
        
        UIAdjustTool uiTool = new UIAdjustTool();
        uiTool.LoadUIInfoInObject("PlayerCardDiplay_UIInfo", m_RootObj);

        m_RootName = string.Empty;
        
        AttachUI();

        m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();

        SetTurn(true);
    }

    /// <summary>
    /// Resolves every widget by exact name: Front and Back under the root, front parts under Front,
    /// and stat rows and slots under Back. A renamed child makes this throw at that lookup, leaving
    /// the fields after it unset.
    /// </summary>
    private void AttachUI()
    {
        string name = string.Format("{0}{1}", m_RootName, "Front");
        m_CardFrontGroup = m_RootObj.transform.Find(name).gameObject;

        name = string.Format("{0}{1}", m_RootName, "Front_Grade");
        m_Grade = m_CardFrontGroup.transform.Find(name).gameObject;

        name = string.Format("{0}{1}", m_RootName, "Front_Enchant");
        m_Enchant = m_CardFrontGroup.transform.Find(name).gameObject;

        name = string.Format("{0}{1}", m_RootName, "Front_Logo");
        m_Logo = m_CardFrontGroup.transform.Find(name).gameObject;

        name = string.Format("{0}{1}", m_RootName, "Front_Photo");
        m_Photo = m_CardFrontGroup.transform.Find(name).gameObject;

        name = string.Format("{0}{1}", m_RootName, "Front_PlayerName");
        m_PlayerName = m_CardFrontGroup.transform.Find(name).gameObject;

        name = string.Format("{0}{1}", m_RootName, "Front_MainPosition");
        m_Position = m_CardFrontGroup.transform.Find(name).gameObject;

        name = string.Format("{0}{1}", m_RootName, "Front_Kind");
        m_Kind = m_CardFrontGroup.transform.Find(name).gameObject;

        name = string.Format("{0}{1}", m_RootName, "Front_Kind_BG");
        m_KindBG = m_CardFrontGroup.transform.Find(name).gameObject;

        name = string.Format("{0}{1}", m_RootName, "Front_EliteGrade");
        m_Icon = m_CardFrontGroup.transform.Find(name).gameObject;

        name = string.Format("{0}{1}", m_RootName, "Back");
        m_CardBackGroup = m_RootObj.transform.Find(name).gameObject;

        m_Name = new GameObject[5];
        m_base_Gauge = new GameObject[5];
        m_Add_Gauge = new GameObject[5];
        m_Add_Gauge_TD = new GameObject[5];
        m_Total_Value = new GameObject[5];

        // Row names are 1-based while the arrays are 0-based. With an empty prefix, i = 0 finds
        // "Back_G1" and, inside it, "Back_G1_Name", "Back_G1_Gauge_Base", "Back_G1_Gauge_Add",
        // "Back_G1_Gauge_Add_TD" and "Back_G1_Total_Value".
        for (int i = 0; i < 5; ++i)
        {
            name = string.Format("{0}{1}{2}", m_RootName, "Back_G", (i + 1).ToString());
            GameObject goStatus = m_CardBackGroup.transform.Find(name).gameObject;

            // Each child name extends the full row name, prefix included, so every row's children
            // repeat the row name.
            m_Name[i] = goStatus.transform.Find(name + "_Name").gameObject;
            m_base_Gauge[i] = goStatus.transform.Find(name + "_Gauge_Base").gameObject;
            m_Add_Gauge[i] = goStatus.transform.Find(name + "_Gauge_Add").gameObject;
            m_Add_Gauge_TD[i] = goStatus.transform.Find(name + "_Gauge_Add_TD").gameObject;
            m_Total_Value[i] = goStatus.transform.Find(name + "_Total_Value").gameObject;
        }

        name = string.Format("{0}{1}", m_RootName, "Back_Enchant");
        GameObject goEnchant = m_CardBackGroup.transform.Find(name).gameObject;

        m_Enchant_Slot = new GameObject[20];

        // Slot 0 is "Back_Enchant_Slot1" and slot 19 is "Back_Enchant_Slot20", all under the
        // Back_Enchant container.
        for (int i = 0; i < 20; ++i)
        {
            name = string.Format("{0}{1}{2}", m_RootName, "Back_Enchant_Slot", (i + 1).ToString());
            m_Enchant_Slot[i] = goEnchant.transform.Find(name).gameObject;
        }

    }

    /// <summary>
    /// Stores the face only, with no container change and no redraw. To show the change, follow it
    /// with SetActive(true) to switch the containers and a DisplayPlayerCard call to fill the
    /// selected face.
    /// </summary>
    public void SetTurn(bool bFront)
    {
        m_bFront = bFront;
    }

    /// <summary>
    /// A flip must be followed by a redraw, because each DisplayPlayerCard overload writes only the
    /// face selected by m_bFront and leaves the other face showing whatever it showed before.
    /// </summary>
    public void ToggleTrun()
    {
        if (m_bTurnLock) return;

        m_bFront = !m_bFront;
        m_CardFrontGroup.SetActive(m_bFront);
        m_CardBackGroup.SetActive(!m_bFront);

        // After DisplayPlayerCard(BPlayerCardBaseInfo), m_PlayerCard is null, so the base-info
        // overload is chosen. Otherwise the runtime card is redrawn and its base info is rebuilt
        // from the card ID again.
        if (m_PlayerCard != null)
        {
            DisplayPlayerCard(m_PlayerCard);
        }
        else
        {
            DisplayPlayerCard(m_PlayerCard_BaseInfo);
        }
    }

    public void SetTurnLock(bool bLock)
    {
        m_bTurnLock = bLock;
    }

    /// <summary>
    /// Activating re-applies m_bFront to both containers, which is what makes an earlier SetTurn
    /// visible. Deactivating only hides the root and leaves the containers' flags as they were.
    /// </summary>
    public void SetActive(bool bActive)
    {
        m_bActive = bActive;

        if (bActive)
        {
            m_RootObj.SetActive(true);
            m_CardFrontGroup.SetActive(m_bFront);
            m_CardBackGroup.SetActive(!m_bFront);
        }
        else
        {
            m_RootObj.SetActive(false);
        }
    }

    /// <summary>
    /// Assigns the root's world position outright; the argument is not added to the current
    /// position.
    /// </summary>
    public void AdjustPos(Vector3 addPos)
    {
        m_RootObj.transform.position = addPos;
    }

    /// <summary>
    /// A null card returns at once and leaves both stored sources unchanged. Otherwise the card
    /// becomes the stored source and its base info is rebuilt from the card ID on every call, so
    /// base stats always come from that lookup rather than from a base info stored earlier.
    /// </summary>
    public void DisplayPlayerCard(PlayerCard cardinfo)
    {
        if (cardinfo == null) return;

        // 런타임시 선수카드 정보랑 기본 선수카드 정보를 분리 관리 함
        m_PlayerCard = cardinfo;
        m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();
        m_PlayerCard_BaseInfo.initialize(cardinfo.GetCardID());

        // 카드의 앞면인 경우
        if (m_bFront)
        {
            // 선수이름 변경
            string strName = string.Format("{0} {1}", m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2), m_PlayerCard_BaseInfo.GetName());
            // The year keeps only what follows its first two characters, so year 2015 with name N
            // gives "15 N".
            m_PlayerName.GetComponent<SpriteText>().Text = strName;

            // 카드의 로고를 변경
            string TextureName = Utility.GetPlayerLogoFile(m_PlayerCard_BaseInfo.GetCardLogo());
            m_Logo.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);

            // 강화 아이콘
            int tempEnch = cardinfo.GetAccrueEnchant() + cardinfo.GetCurrentEnchant();
            // The icon reflects the combined level, accrued plus current: 3 accrued and 2 current
            // load "UITexture/build up_5".
            TextureName = string.Format("UITexture/build up_{0}", tempEnch.ToString());
            m_Enchant.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);

            // 카드의 사진을 변경
            TextureName = string.Format("Texture/PlayerPhoto/{0}", m_PlayerCard_BaseInfo.GetPhotoFileName());
            // Photos come from the player-photo asset bundle instead of Resources, under the
            // "Texture/PlayerPhoto/" path.
            m_Photo.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_PlayerPhoto", TextureName) as Texture2D);

            // 주력 포지션 텍스트
            if (m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
            {
                // A card whose main position is pitcher shows its sub position's compact name;
                // every other card shows its main position.
                m_Position.GetComponent<UIButton>().Text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
            }
            else
            {
                m_Position.GetComponent<UIButton>().Text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());
            }

            // 카드 등급        
            TextureName = string.Format("UITexture/player class_{0}", m_PlayerCard_BaseInfo.GetGrade().ToString("D2"));
            // "D2" pads the grade to two digits, so grade 7 loads "UITexture/player class_07".
            m_Grade.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);

            // 카드 타입
            bool bIsMaxEnchant = cardinfo.GetCurrentEnchant() == m_PlayerCard_BaseInfo.GetMaxEnchant() ? true : false;
            // The kind picture gets the max-level variant only when the current level equals the
            // base info's maximum; the accrued level plays no part in that test.
            TextureName = Utility.GetPlayerCardKindFile(m_PlayerCard_BaseInfo.GetKind(), bIsMaxEnchant);
            m_Kind.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);

            // The background converts the kind through int to PLAYERCARD_KIND, while the picture
            // above receives the kind value as returned.
            TextureName = Utility.GetPlayerCardKindBGFile((PLAYERCARD_KIND)(int)m_PlayerCard_BaseInfo.GetKind());
            m_KindBG.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);

            // 아이콘
            if (m_PlayerCard_BaseInfo.GetIconFileName() != null)
            {
                // A non-null icon name turns the icon on and loads "UITexture/<name>". Null hides
                // it, so an icon left from the previous card is never kept.
                TextureName = string.Format("UITexture/{0}", m_PlayerCard_BaseInfo.GetIconFileName());
                m_Icon.SetActive(true);
                m_Icon.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);
            }
            else
            {
                m_Icon.SetActive(false);
            }
        }
        else
        {
            // The back face takes its five row labels from the common string table and builds
            // three parallel five-entry arrays: base stat, added stat and total added stat.
            BCommonStringTBL pStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

            int[] originStat = new int[5];
            int[] addStat = new int[5];
            int[] totalAddStat = new int[5];

            // Rows follow the runtime slot type, equipped and inventory alike. A slot type outside
            // these four sets no label and leaves all three arrays at zero, so every gauge reads 0
            // and every value text shows "0" in white.
            switch ((PLAYERCARD_SLOT_TYPE)cardinfo.GetCardType())
            {
                case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                    // 컨텍
                    m_Name[0].GetComponent<SpriteText>().Text = pStringTbl.GetString(220003);
                    // 컨텍
                    m_Name[1].GetComponent<SpriteText>().Text = pStringTbl.GetString(220004);
                    // 파워
                    m_Name[2].GetComponent<SpriteText>().Text = pStringTbl.GetString(220005);
                    // 주루
                    m_Name[3].GetComponent<SpriteText>().Text = pStringTbl.GetString(220006);
                    // 송구
                    m_Name[4].GetComponent<SpriteText>().Text = pStringTbl.GetString(220007);

                    // Index 0 pairs left contact with B_LCONTACT and index 1 pairs right contact
                    // with B_RCONTACT. Each row's three arrays must use the same stat so that its
                    // gauges stack.
                    originStat[0] = m_PlayerCard_BaseInfo.GetBatterContactL();
                    originStat[1] = m_PlayerCard_BaseInfo.GetBatterContactR();
                    originStat[2] = m_PlayerCard_BaseInfo.GetBatterPower();
                    originStat[3] = m_PlayerCard_BaseInfo.GetCommonSpeed();
                    originStat[4] = m_PlayerCard_BaseInfo.GetCommonThrow();

                    addStat[0] = cardinfo.GetAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT);
                    addStat[1] = cardinfo.GetAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT);
                    addStat[2] = cardinfo.GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
                    addStat[3] = cardinfo.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
                    addStat[4] = cardinfo.GetAddStatus(PLAYERCARD_ADD_STAT.C_THROW);

                    totalAddStat[0] = cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT);
                    totalAddStat[1] = cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT);
                    totalAddStat[2] = cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
                    totalAddStat[3] = cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
                    totalAddStat[4] = cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW);

                    break;
                case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                    // 제구
                    m_Name[0].GetComponent<SpriteText>().Text = pStringTbl.GetString(220008);
                    // 구속
                    m_Name[1].GetComponent<SpriteText>().Text = pStringTbl.GetString(220009);
                    // 구위
                    m_Name[2].GetComponent<SpriteText>().Text = pStringTbl.GetString(220010);
                    //  소모
                    m_Name[3].GetComponent<SpriteText>().Text = pStringTbl.GetString(220011);
                    //  회복
                    m_Name[4].GetComponent<SpriteText>().Text = pStringTbl.GetString(220012);

                    // Index 2 pairs base strength with the C_STAMINA added stat, index 3 pairs
                    // recovery with C_RECOVERY, and index 4 pairs spirits with C_SPIRITS. The
                    // first two base values pass through an int cast.
                    originStat[0] = (int)m_PlayerCard_BaseInfo.GetPitcherControl();
                    originStat[1] = (int)m_PlayerCard_BaseInfo.GetPitcherSpeed();
                    originStat[2] = m_PlayerCard_BaseInfo.GetCommonStrength();
                    originStat[3] = m_PlayerCard_BaseInfo.GetCommonRecovery();
                    originStat[4] = m_PlayerCard_BaseInfo.GetCommonSpirits();

                    addStat[0] = cardinfo.GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
                    addStat[1] = cardinfo.GetAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
                    addStat[2] = cardinfo.GetAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
                    addStat[3] = cardinfo.GetAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
                    addStat[4] = cardinfo.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS);

                    totalAddStat[0] = cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
                    totalAddStat[1] = cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
                    totalAddStat[2] = cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
                    totalAddStat[3] = cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
                    totalAddStat[4] = cardinfo.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS);
                    break;
            }

            float fValue;

            // Stats are on a 0 to 100 scale, and each gauge takes value/100. For example, base 70,
            // added 10 and total added 35 give gauges 0.70, 0.80 and 1.05. The text reads "100"
            // because the sum 105 is capped, and it is yellow because total added exceeds added by
            // 25.
            for (int i = 0; i < 5; ++i)
            {
                fValue = (float)originStat[i] / 100.0f;
                m_base_Gauge[i].GetComponent<UIProgressBar>().Value = fValue;

                float fAdd = originStat[i] + addStat[i];
                fValue = (float)fAdd / 100.0f;
                m_Add_Gauge[i].GetComponent<UIProgressBar>().Value = fValue;

                // fAdd is reused here for base plus total added, and the value text below is built
                // from this second sum, not from base plus added.
                fAdd = originStat[i] + totalAddStat[i];
                fValue = (float)fAdd / 100.0f;
                m_Add_Gauge_TD[i].GetComponent<UIProgressBar>().Value = fValue;

                // Only the text is clamped to 100; none of the three gauge values is clamped here.
                int iValue = (int)((fAdd > 100.0f) ? 100.0f : fAdd);
                m_Total_Value[i].GetComponent<SpriteText>().Text = iValue.ToString();
                // Yellow marks a total added stat larger than the added stat. Equal values, or a
                // smaller total, stay white.
                m_Total_Value[i].GetComponent<SpriteText>().Color = totalAddStat[i] - addStat[i] > 0 ? Color.yellow : Color.white;
            }

            // 인챈트 슬롯을 변경
            BGameCommonTBL pGameCommonTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
            int maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind());
            int mixBaseInchLvI = m_PlayerCard_BaseInfo.GetMaxMix();
            int maxValue = 0;

            // Neighbouring kinds are reached by adding to or subtracting from the kind value, so
            // the cases rely on that numeric order. The table's row lengths plus markers must
            // total at most 20, the array length. A kind not listed here sets no slot, so the
            // clearing loop below resets all 20.
            switch ((PLAYERCARD_KIND)(int)m_PlayerCard_BaseInfo.GetKind())
            {
                case PLAYERCARD_KIND.REGULAR:
                    {
                        // This is the card's own row. Level i is drawn in state 2 when the current
                        // level exceeds i, and in state 1 otherwise, so current level 2 in a row
                        // of 5 gives 2, 2, 1, 1, 1.
                        for (int i = 0; i < maxEnchLvI; ++i)
                        {
                            if (cardinfo.GetCurrentEnchant() > i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }
                            else
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                            }
                        }

                        // A marker follows the own row: state 3 when no further kind follows, or
                        // state 4 followed by the next kind's row in state 1, repeating for up to
                        // three more kinds. With rows of 3 and a mix count of 1: slots 0-2 hold
                        // the own row, slot 3 is in state 4, slots 4-6 are in state 1, slot 7 is
                        // in state 3, and slots 8-19 are cleared to state 0 below.
                        if (mixBaseInchLvI == 0)
                        {
                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(3);
                        }
                        else
                        {
                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(4);
                            maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() + 1);
                            for (int i = 0; i < maxEnchLvI; ++i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                            }

                            if (mixBaseInchLvI == 1)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(3);
                            }
                            else
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(4);
                                maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() + 2);
                                for (int i = 0; i < maxEnchLvI; ++i)
                                {
                                    m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                                }

                                if (mixBaseInchLvI == 2)
                                {
                                    m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(3);
                                }
                                else
                                {
                                    // With a mix count above 2, the last appended row gets no
                                    // closing marker.
                                    m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(4);
                                    maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() + 3);
                                    for (int i = 0; i < maxEnchLvI; ++i)
                                    {
                                        m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                                    }
                                }
                            }
                        }
                    }
                    break;
                // When any level has been accrued, a star card first shows the previous kind's
                // row, fully in state 2, followed by a state 5 separator. Its own row and up to
                // two appended kinds then follow as for regular cards.
                case PLAYERCARD_KIND.STAR:
                    {
                        if (cardinfo.GetAccrueEnchant() > 0)
                        {
                            maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() - 1);
                            for (int i = 0; i < maxEnchLvI; ++i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }

                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(5);
                        }

                        maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind());
                        for (int i = 0; i < maxEnchLvI; ++i)
                        {
                            if (cardinfo.GetCurrentEnchant() > i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }
                            else
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                            }
                        }

                        if (mixBaseInchLvI == 0)
                        {
                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(3);
                        }
                        else
                        {
                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(4);
                            maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() + 1);
                            for (int i = 0; i < maxEnchLvI; ++i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                            }

                            if (mixBaseInchLvI == 1)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(3);
                            }
                            else
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(4);
                                maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() + 2);
                                for (int i = 0; i < maxEnchLvI; ++i)
                                {
                                    m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                                }
                            }
                        }
                    }
                    break;
                // A golden card can show two earlier rows, each fully in state 2 and closed by
                // state 5. The kind-minus-2 row appears when the accrued level exceeds the length
                // of the kind-minus-1 row, and the kind-minus-1 row appears when anything is
                // accrued. If the kind-minus-1 row holds 4, accrued 6 shows both rows and accrued
                // 3 shows only the second.
                case PLAYERCARD_KIND.GOLDEN:
                    {
                        maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() - 1);
                        if (cardinfo.GetAccrueEnchant() > maxEnchLvI)
                        {
                            maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() - 2);
                            for (int i = 0; i < maxEnchLvI; ++i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }

                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(5);
                        }

                        if (cardinfo.GetAccrueEnchant() > 0)
                        {
                            maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() - 1);
                            for (int i = 0; i < maxEnchLvI; ++i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }

                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(5);
                        }

                        maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind());
                        for (int i = 0; i < maxEnchLvI; ++i)
                        {
                            if (cardinfo.GetCurrentEnchant() > i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }
                            else
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                            }
                        }

                        // Golden cards append at most one further kind after their own row.
                        if (mixBaseInchLvI == 0)
                        {
                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(3);
                        }
                        else
                        {
                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(4);
                            maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() + 1);
                            for (int i = 0; i < maxEnchLvI; ++i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                            }
                        }
                    }
                    break;
                // A legend card tests the accrued level against three thresholds. Above the summed
                // lengths of the kind-minus-1 and kind-minus-2 rows, it adds the kind-minus-3 row.
                // Above the kind-minus-1 length, it adds the kind-minus-2 row, and above zero it
                // adds the kind-minus-1 row. These come oldest first, each fully in state 2 and
                // closed by state 5. No appended rows or mix markers follow its own row.
                case PLAYERCARD_KIND.LEGEND:
                    {
                        maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() - 1) + pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() - 2);
                        if (cardinfo.GetAccrueEnchant() > maxEnchLvI)
                        {
                            maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() - 3);
                            for (int i = 0; i < maxEnchLvI; ++i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }

                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(5);
                        }

                        maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() - 1);
                        if (cardinfo.GetAccrueEnchant() > maxEnchLvI)
                        {
                            maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() - 2);
                            for (int i = 0; i < maxEnchLvI; ++i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }

                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(5);
                        }

                        if (cardinfo.GetAccrueEnchant() > 0)
                        {
                            maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind() - 1);
                            for (int i = 0; i < maxEnchLvI; ++i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }

                            m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(5);
                        }


                        maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind());
                        for (int i = 0; i < maxEnchLvI; ++i)
                        {
                            if (cardinfo.GetCurrentEnchant() > i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }
                            else
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                            }
                        }
                    }
                    break;
                // Career-high and elite cards show only their own row, with no earlier rows and no
                // markers.
                case PLAYERCARD_KIND.CAREERHIGH:
                    {
                        maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind());
                        for (int i = 0; i < maxEnchLvI; ++i)
                        {
                            if (cardinfo.GetCurrentEnchant() > i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }
                            else
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                            }
                        }
                    }
                    break;
                case PLAYERCARD_KIND.ELITE:
                    {
                        maxEnchLvI = pGameCommonTbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind());
                        for (int i = 0; i < maxEnchLvI; ++i)
                        {
                            if (cardinfo.GetCurrentEnchant() > i)
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(2);
                            }
                            else
                            {
                                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(1);
                            }
                        }
                    }
                    break;
            }

            // Clears every slot from the cursor on to state 0. The loop variable and the cursor
            // advance together, so this runs 20 minus maxValue times and does nothing when the
            // rows already filled all 20.
            for (int i = maxValue; i < 20; ++i)
            {
                m_Enchant_Slot[maxValue++].GetComponent<UIStateToggleBtn>().SetToggleState(0);
            }

            // Runs after all states are set, so every slot on the back face ends with
            // controlIsEnabled false whichever kind was shown.
            for (int i = 0; i < 20; ++i)
            {
                m_Enchant_Slot[i].GetComponent<UIStateToggleBtn>().controlIsEnabled = false;
            }
        }
    }

    /// <summary>
    /// Shows base info without a runtime card. The argument is stored before either face is drawn
    /// and is used without a null test, so a null argument throws a NullReferenceException at its
    /// first getter call.
    /// </summary>
    public void DisplayPlayerCard(BPlayerCardBaseInfo baseInfo)
    {
        m_PlayerCard = null;        // 기본 카드정보만 가지도록 초기화 한다.
        // 기본 선수 카드 정보를 갱신한다.
        m_PlayerCard_BaseInfo = baseInfo;

        // 카드의 앞면인 경우
        if (m_bFront)
        {
            // 선수이름 변경
            string strName = string.Format("{0} {1}", m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2), m_PlayerCard_BaseInfo.GetName());
            m_PlayerName.GetComponent<SpriteText>().Text = strName;

            // 카드의 로고를 변경
            string TextureName = Utility.GetPlayerLogoFile(m_PlayerCard_BaseInfo.GetCardLogo());
            m_Logo.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);

            // 카드의 사진을 변경
            TextureName = string.Format("Texture/PlayerPhoto/{0}", m_PlayerCard_BaseInfo.GetPhotoFileName());
            m_Photo.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_PlayerPhoto", TextureName) as Texture2D);

            // 강화 아이콘
            int tempEnch = 0;
            // With no runtime card the level is taken as 0, so the icon is always "UITexture/build
            // up_0".
            TextureName = string.Format("UITexture/build up_{0}", tempEnch.ToString());
            m_Enchant.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);

            // 주력 포지션 텍스트
            if (m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
            {
                m_Position.GetComponent<UIButton>().Text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
            }
            else
            {
                m_Position.GetComponent<UIButton>().Text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());
            }

            // 카드 등급        
            TextureName = string.Format("UITexture/player class_{0}", m_PlayerCard_BaseInfo.GetGrade().ToString("D2"));
            m_Grade.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);

            // 카드 타입
            TextureName = Utility.GetPlayerCardKindFile(m_PlayerCard_BaseInfo.GetKind(), false);
            // The max-level flag is always false here, since there is no current level to compare.
            m_Kind.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);

            TextureName = Utility.GetPlayerCardKindBGFile((PLAYERCARD_KIND)(int)m_PlayerCard_BaseInfo.GetKind());
            m_KindBG.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);

            // 아이콘
            if (m_PlayerCard_BaseInfo.GetIconFileName() != null)
            {
                TextureName = string.Format("UITexture/{0}", m_PlayerCard_BaseInfo.GetIconFileName());
                m_Icon.SetActive(true);
                m_Icon.GetComponent<UIButton>().SetTexture(Resources.Load(TextureName) as Texture2D);
            }
            else
            {
                m_Icon.SetActive(false);
            }
        }
        else
        {
            // Without a slot type, rows are chosen by main position. Pitcher and sub-pitcher get
            // the pitching rows, and every other position falls to the default batting rows.
            BCommonStringTBL pStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            int[] originStat = new int[5];

            switch (m_PlayerCard_BaseInfo.GetMainPosition())
            {
                case BPLAYER_DEF_POSITION.eBPDP_PITCHER:
                case BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER:
                    // 제구
                    m_Name[0].GetComponent<SpriteText>().Text = pStringTbl.GetString(220008);
                    // 구속
                    m_Name[1].GetComponent<SpriteText>().Text = pStringTbl.GetString(220009);
                    // 구위
                    m_Name[2].GetComponent<SpriteText>().Text = pStringTbl.GetString(220010);
                    //  소모
                    m_Name[3].GetComponent<SpriteText>().Text = pStringTbl.GetString(220011);
                    //  회복
                    m_Name[4].GetComponent<SpriteText>().Text = pStringTbl.GetString(220012);

                    originStat[0] = (int)m_PlayerCard_BaseInfo.GetPitcherControl();
                    originStat[1] = (int)m_PlayerCard_BaseInfo.GetPitcherSpeed();
                    originStat[2] = m_PlayerCard_BaseInfo.GetCommonStrength();
                    originStat[3] = m_PlayerCard_BaseInfo.GetCommonRecovery();
                    originStat[4] = m_PlayerCard_BaseInfo.GetCommonSpirits();
                    break;
                default:
                    // 컨텍
                    m_Name[0].GetComponent<SpriteText>().Text = pStringTbl.GetString(220003);
                    // 컨텍
                    m_Name[1].GetComponent<SpriteText>().Text = pStringTbl.GetString(220004);
                    // 파워
                    m_Name[2].GetComponent<SpriteText>().Text = pStringTbl.GetString(220005);
                    // 주루
                    m_Name[3].GetComponent<SpriteText>().Text = pStringTbl.GetString(220006);
                    // 송구
                    m_Name[4].GetComponent<SpriteText>().Text = pStringTbl.GetString(220007);

                    originStat[0] = m_PlayerCard_BaseInfo.GetBatterContactL();
                    originStat[1] = m_PlayerCard_BaseInfo.GetBatterContactR();
                    originStat[2] = m_PlayerCard_BaseInfo.GetBatterPower();
                    originStat[3] = m_PlayerCard_BaseInfo.GetCommonSpeed();
                    originStat[4] = m_PlayerCard_BaseInfo.GetCommonThrow();
                    break;
            }

            float fValue;

            // There is no added stat without a runtime card, so the add gauge equals the base
            // gauge and the text shows the uncapped base value. The total-add gauge also equals
            // the base gauge, and every upgrade slot is set to state 0.
            for (int i = 0; i < 5; ++i)
            {
                fValue = (float)originStat[i] / 100.0f;
                m_base_Gauge[i].GetComponent<UIProgressBar>().Value = fValue;
                m_Add_Gauge[i].GetComponent<UIProgressBar>().Value = fValue;
                m_Add_Gauge_TD[i].GetComponent<UIProgressBar>().Value = fValue;

                m_Total_Value[i].GetComponent<SpriteText>().Text = originStat[i].ToString();
                m_Total_Value[i].GetComponent<SpriteText>().Color = Color.white;
            }

            // Unlike the runtime overload, this path leaves each slot's controlIsEnabled as it
            // was.
            for (int i = 0; i < 20; ++i)
            {
                m_Enchant_Slot[i].GetComponent<UIStateToggleBtn>().SetToggleState(0);
            }
        }
    }

}
