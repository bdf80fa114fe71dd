/*
 * Binds a line-up screen to scene objects found by name, then fills it with batter, pitcher and
 * defensive-position data. Initialize must run before any other method, because it looks up every
 * GameObject and builds the tag holders for nine batters, one pitcher and ten defensive slots that
 * the other methods read. Each setter takes a card kind, grade, year and name, picks a grade
 * texture and a text color from the kind, and writes them into UIButton and SpriteText components.
 * A PlayerCardDisplay is created here as well and is shown and hidden together with the line-up
 * group.
 */
using UnityEngine;

public class LoadSceneLineUpUI
{
    GameObject m_LineUpGroup;
    GameObject m_LineUpTeamLogo;
    GameObject m_LineUpTeamName;
    PlayerLineupTag[] m_BatterLineUp;
    PlayerLineupTag m_PitcherLineUp;

    GameObject m_PlayerCardInfoPos;
    PlayerCardDisplay m_PlayerCard;

    GameObject m_DefencePositionGroup;
    GameObject m_DefencePositionTeamLogo;
    GameObject m_DefencePositionTeamName;

    PlayerNameTag[] m_DefencePositionPlayer;

    void Start ()
    {
    }

    public void Initialize ()
    {
        // GameObject.Find only returns active objects, so these objects must be active when
        // Initialize runs; a name that is not found leaves a null that fails later on SetActive or
        // GetComponent.
        m_LineUpGroup = GameObject.Find("LineUpGroup");
        m_LineUpTeamLogo = GameObject.Find("LineUpTeamLogo");
        m_LineUpTeamName = GameObject.Find("LineUpTeamName");
        m_PlayerCardInfoPos = GameObject.Find("LineUp_PlayerCardInfo_Pos");
        m_PlayerCard = new PlayerCardDisplay();
        m_PlayerCard.Initialize();
        // The card stays hidden until ShowLineUpGroup(true) is called.
        m_PlayerCard.SetActive(false);

        m_PitcherLineUp = new PlayerLineupTag();
        m_PitcherLineUp.m_Order = GameObject.Find("LineUpPitcherLineUp");
        m_PitcherLineUp.m_GradeStar = GameObject.Find("LineUpPitcherGrade");
        m_PitcherLineUp.m_Grade = GameObject.Find("LineUpPitcherGradeText");
        m_PitcherLineUp.m_Year = GameObject.Find("LineUpPitcherYearText");
        m_PitcherLineUp.m_Name = GameObject.Find("LineUpPitcherNameText");
        m_PitcherLineUp.m_Position = GameObject.Find("LineUpPitcherPosition");
        m_PitcherLineUp.m_Focus = GameObject.Find("LineUpPitcherFocus");


        // Nine batting-order slots; index i maps to scene names with the prefix i+1, so i=2 looks
        // up "3BatterLineUp", "3BatterGrade" and so on.
        m_BatterLineUp = new PlayerLineupTag[9];

        for(int i = 0; i < 9; ++i)
        {
            m_BatterLineUp[i] = new PlayerLineupTag();
            m_BatterLineUp[i].m_Order = GameObject.Find((i+1) + "BatterLineUp");
            m_BatterLineUp[i].m_GradeStar = GameObject.Find((i+1) + "BatterGrade");
            m_BatterLineUp[i].m_Grade = GameObject.Find((i + 1) + "BatterGradeText");
            m_BatterLineUp[i].m_Year = GameObject.Find((i + 1) + "BatterYearText");
            m_BatterLineUp[i].m_Name = GameObject.Find((i + 1) + "BatterNameText");
            m_BatterLineUp[i].m_Position = GameObject.Find((i + 1) + "BatterPosition");
            m_BatterLineUp[i].m_Focus = GameObject.Find((i + 1) + "BatterFocus");
        }

        m_DefencePositionGroup = GameObject.Find("DefencePositionGroup");
        m_DefencePositionTeamLogo = GameObject.Find("DefenceTeamLogo");
        m_DefencePositionTeamName = GameObject.Find("DefenceTeamName");

        string posname = string.Empty;
        // Ten defensive slots; the loop index picks the compact position name, and
        // SetDefencePositionInfo indexes this same array with (int)BPLAYER_DEF_POSITION, so both
        // numberings address the same slot.
        m_DefencePositionPlayer = new PlayerNameTag[10];
        for(int i = 0; i < 10; ++i)
        {
            posname = Utility.GetCardPositionCompactName(i);
            m_DefencePositionPlayer[i] = new PlayerNameTag();
            m_DefencePositionPlayer[i].m_GradeStar = GameObject.Find("Position"+posname+"Grade");
            m_DefencePositionPlayer[i].m_Grade = GameObject.Find("Position" + posname + "GradeText");
            m_DefencePositionPlayer[i].m_Year = GameObject.Find("Position" + posname + "YearText");
            m_DefencePositionPlayer[i].m_Name = GameObject.Find("Position" + posname + "NameText");
        }
    }

    public void ShowLineUpGroup (bool bShow)
    {
        m_LineUpGroup.SetActive(bShow);
        // The player card follows the group's visibility, so hiding the line-up also hides the
        // card.
        m_PlayerCard.SetActive(bShow);
    }

    public void SetLineUpTeamLogo (string path)
    {
        // Using "as Material" gives null when the path has no asset or the asset is not a
        // Material, and that null is passed on to SetMaterial.
        Material mat = Resources.Load(path) as Material;
        m_LineUpTeamLogo.GetComponent<UIButton>().SetMaterial(mat);
    }

    public void SetLineUpTeamName (string name)
    {
        m_LineUpTeamName.GetComponent<SpriteText>().Text = name;
    }

    public void DisplayPlayerCard(PlayerCard cardinfo)
    {
        m_PlayerCard.DisplayPlayerCard(cardinfo);
        // The content is filled first and the card is then moved to the position of the anchor
        // object.
        m_PlayerCard.AdjustPos(m_PlayerCardInfoPos.transform.position);
    }

    /// <summary>
    /// An order from 0 to 8 turns on that batter's focus and turns off the pitcher's; any other
    /// value, for example -1 or 9, clears all batter focus and turns on the pitcher's focus.
    /// </summary>
    public void SetFocusLineUp(int order)
    {
        bool bPitcherTurn = false;

        for (int i = 0; i < 9; ++i)
        {
            if (i == order) 
            {
                m_BatterLineUp[i].m_Focus.SetActive(true);
                bPitcherTurn = true;
            }
            else
            {
                m_BatterLineUp[i].m_Focus.SetActive(false);
            }
        }

        if(bPitcherTurn)
        {
            m_PitcherLineUp.m_Focus.SetActive(false);
        }
        else
        {
            m_PitcherLineUp.m_Focus.SetActive(true);
        }
    }

    //타자.
    //kind, grade, year, name, position
    public void SetLineUpBatterInfo (int order, uint kind, uint grade, int year, string name, string position)
    {
        // The card kind selects both the grade texture and the font color, so every text field in
        // the row gets the same kind-based color.
        string grade_file = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
        m_BatterLineUp[order].m_GradeStar.GetComponent<UIButton>().SetTexture(Resources.Load(grade_file) as Texture2D);

        Color font_color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);

        // The order label is only recolored; its text is left as it is in the scene.
        m_BatterLineUp[order].m_Order.GetComponent<SpriteText>().SetColor(font_color);

        m_BatterLineUp[order].m_Grade.GetComponent<SpriteText>().SetColor(font_color);
        m_BatterLineUp[order].m_Grade.GetComponent<SpriteText>().Text = grade.ToString();

        m_BatterLineUp[order].m_Year.GetComponent<SpriteText>().SetColor(font_color);
        // Substring(2) drops the first two characters, so 1998 becomes "98"; a one-digit year
        // throws ArgumentOutOfRangeException and a two-digit year gives an empty string.
        m_BatterLineUp[order].m_Year.GetComponent<SpriteText>().Text = year.ToString().Substring(2);

        m_BatterLineUp[order].m_Name.GetComponent<SpriteText>().SetColor(font_color);
        m_BatterLineUp[order].m_Name.GetComponent<SpriteText>().Text = name;

        m_BatterLineUp[order].m_Position.GetComponent<SpriteText>().SetColor(font_color);
        m_BatterLineUp[order].m_Position.GetComponent<SpriteText>().Text = position;
    }

    //투수
    //kind, grade, year, name, position
    public void SetLineUpPitcherInfo (int rot, uint kind, uint grade, int year, string name, string position)
    {
        string grade_file = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
        m_PitcherLineUp.m_GradeStar.GetComponent<UIButton>().SetTexture(Resources.Load(grade_file) as Texture2D);

        // The common string table is fetched on every call and supplies the suffix of the rotation
        // label.
        BCommonStringTBL common_string_tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        Color font_color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);

        m_PitcherLineUp.m_Order.GetComponent<SpriteText>().SetColor(font_color);
        // rot is zero-based: rot 0 shows "1" followed by table string 220022.
        m_PitcherLineUp.m_Order.GetComponent<SpriteText>().Text = (rot + 1) + common_string_tbl.GetString(220022);

        m_PitcherLineUp.m_Grade.GetComponent<SpriteText>().SetColor(font_color);
        m_PitcherLineUp.m_Grade.GetComponent<SpriteText>().Text = grade.ToString();

        m_PitcherLineUp.m_Year.GetComponent<SpriteText>().SetColor(font_color);
        // This takes the same two-digit year as the batter rows, with the same limits on short
        // years.
        m_PitcherLineUp.m_Year.GetComponent<SpriteText>().Text = year.ToString().Substring(2);

        m_PitcherLineUp.m_Name.GetComponent<SpriteText>().SetColor(font_color);
        m_PitcherLineUp.m_Name.GetComponent<SpriteText>().Text = name;

        m_PitcherLineUp.m_Position.GetComponent<SpriteText>().SetColor(font_color);
        m_PitcherLineUp.m_Position.GetComponent<SpriteText>().Text = position;
    }

    public void ShowDefencePositionGroup (bool bShow)
    {
        m_DefencePositionGroup.SetActive(bShow);
    }

    public void ChangeDefencePositionGroupToHome ()
    {
        // This negates the local x and mirrors the group across its parent's origin; every call
        // flips it again, so two calls put it back where it started.
        m_DefencePositionGroup.transform.localPosition = new Vector3(m_DefencePositionGroup.transform.localPosition.x * (-1.0f), m_DefencePositionGroup.transform.localPosition.y, m_DefencePositionGroup.transform.localPosition.z);
    }

    public void SetDefencePositionTeamLogo (string path)
    {
        Material mat = Resources.Load(path) as Material;
        m_DefencePositionTeamLogo.GetComponent<UIButton>().SetMaterial(mat);
    }

    public void SetDefencePositionTeamName(string name)
    {
        m_DefencePositionTeamName.GetComponent<SpriteText>().Text = name;
    }

    /// <summary>
    /// Unlike the batter and pitcher rows, defensive slots show no position text, because the slot
    /// itself stands for the position.
    /// </summary>
    public void SetDefencePositionInfo (BPLAYER_DEF_POSITION position, uint kind, uint grade, int year, string name)
    {
        string grade_file = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
        // The position value is used directly as an index, so a value outside 0..9 throws
        // IndexOutOfRangeException.
        m_DefencePositionPlayer[(int)position].m_GradeStar.GetComponent<UIButton>().SetTexture(Resources.Load(grade_file) as Texture2D);

        Color font_color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);

         m_DefencePositionPlayer[(int)position].m_Grade.GetComponent<SpriteText>().SetColor(font_color);
         m_DefencePositionPlayer[(int)position].m_Grade.GetComponent<SpriteText>().Text = grade.ToString();

         m_DefencePositionPlayer[(int)position].m_Year.GetComponent<SpriteText>().SetColor(font_color);
         m_DefencePositionPlayer[(int)position].m_Year.GetComponent<SpriteText>().Text = year.ToString().Substring(2);

         m_DefencePositionPlayer[(int)position].m_Name.GetComponent<SpriteText>().SetColor(font_color);
         m_DefencePositionPlayer[(int)position].m_Name.GetComponent<SpriteText>().Text = name;
    }
}
