/*
 * Drives the in-game scoreboard overlay: Initilaize looks up each widget by its scene name once
 * and caches it in these fields, and the setters later show, hide, relabel or move those cached
 * objects. Ball, strike and out counts are drawn as rows of lamps lit from index 0 upward. The
 * team text, point and active setters take 0 for the A slot and any other value for the B slot.
 * SetUIType switches between three layouts by toggling backgrounds and snapping groups onto marker
 * objects. Initilaize must run before any other method, because the setters use the cached fields
 * directly.
 */
using UnityEngine;


public class HDLMainUI  
{
	private GameObject m_MainGroup = null;

	private GameObject m_BallCountGroup = null;	
	/// <summary>
	/// Lamp rows filled by Initilaize: three ball lamps, two strike lamps and two out lamps, with
	/// index 0 the first lamp lit.
	/// </summary>
	private GameObject[] m_BallCount = null;
	private GameObject[] m_StrikeCount = null;
	private GameObject[] m_OutCount = null;
	/// <summary>
	/// Marker objects whose world positions SetUIType copies onto the ball-count group for the full
	/// and folded layouts, so moving a marker in the scene moves that layout.
	/// </summary>
	private GameObject m_FullBallCountPos = null;
	private GameObject m_FoldBallCountPos = null;
	
	private GameObject m_InningText = null;
	
	private GameObject m_ATeamText = null;
	private GameObject m_ATeamPoint = null;
	private GameObject m_ATeamIcon = null;
	private GameObject m_ATeamActive = null;
	private GameObject m_ATeamPlayer = null;

	private GameObject m_BTeamText = null;
	private GameObject m_BTeamPoint = null;
	private GameObject m_BTeamIcon = null;
	private GameObject m_BTeamActive = null;
	private GameObject m_BTeamPlayer = null;

	private GameObject m_TeamNameGroup = null;
	private GameObject m_TeamScoreGroup = null;
	/// <summary>
	/// Markers for the score group, used in the same way by SetUIType.
	/// </summary>
	private GameObject m_FullScorePos = null;
	private GameObject m_FoldScorePos = null;

	private GameObject m_UIMainFullButton = null;
	private GameObject m_UIMainFullBack = null;
	private GameObject m_UIMainFoldButton = null;
	private GameObject m_UIMainFoldBack = null;
	private GameObject m_UIMainFoldBCBack = null;

	private GameObject m_UIMenuButtonGroup = null;


	// Function (Constructor , Destructor)
	public HDLMainUI()
	{
	}
	~HDLMainUI()
	{		
	}


	/// <summary>
	/// GameObject.Find only returns active objects, so this has to run while all these widgets are
	/// active in the scene. A missing or inactive widget leaves its field null, and the first
	/// setter that touches it throws.
	/// </summary>
	public void Initilaize()
	{
		m_MainGroup = GameObject.Find("UIMain");

		m_BallCountGroup = GameObject.Find("BallCountGroup");
		m_BallCount = new GameObject[3];
		m_BallCount[0] = GameObject.Find("BallBTN1");
		m_BallCount[1] = GameObject.Find("BallBTN2");
		m_BallCount[2] = GameObject.Find("BallBTN3");
		m_FullBallCountPos = GameObject.Find("FullBallCountPos");
		m_FoldBallCountPos = GameObject.Find("FoldBallCountPos");

		m_StrikeCount = new GameObject[2];
		m_StrikeCount[0] = GameObject.Find("SKBTN1");
		m_StrikeCount[1] = GameObject.Find("SKBTN2");

		m_OutCount = new GameObject[2];
		m_OutCount[0] = GameObject.Find("OUTBTN1");
		m_OutCount[1] = GameObject.Find("OUTBTN2");			

		m_InningText = GameObject.Find("InningText");

		m_ATeamText = GameObject.Find("ATeamText");	
		m_ATeamPoint = GameObject.Find("APoint");
		m_ATeamIcon = GameObject.Find("AIcon");
		m_ATeamActive = GameObject.Find("AActive");
		m_ATeamPlayer = GameObject.Find("AIconPlayer");

		m_BTeamText = GameObject.Find("BTeamText");	
		m_BTeamPoint = GameObject.Find("BPoint");
		m_BTeamIcon = GameObject.Find("BIcon");
		m_BTeamActive = GameObject.Find("BActive");
		m_BTeamPlayer = GameObject.Find("BIconPlayer");

		m_TeamNameGroup = GameObject.Find("TeamNameGroup");
		m_TeamScoreGroup = GameObject.Find("TeamScoreGroup");
		m_FullScorePos = GameObject.Find("FullScorePos");
		m_FoldScorePos = GameObject.Find("FoldScorePos");

		m_UIMainFullButton = GameObject.Find("UIMainFullButton");
		m_UIMainFullBack = GameObject.Find("UIMainFullBack");
		m_UIMainFoldButton = GameObject.Find("UIMainFoldButton");
		m_UIMainFoldBack = GameObject.Find("UIMainFoldBack");
		m_UIMainFoldBCBack = GameObject.Find("UIMainFoldBCBack");

		m_UIMenuButtonGroup = GameObject.Find("UIMenuButtonGroup");

		// The menu button effect's collider is switched off at startup, while the object itself
		// stays active.
		GameObject eff_UIMenuButton = GameObject.Find("Eff_UIMenuButton");
		BoxCollider UIMenuCollider = (BoxCollider) eff_UIMenuButton.GetComponent(typeof(BoxCollider));
		UIMenuCollider.collider.enabled = false;
	}
	
	/// <summary>
	/// Exactly one player marker is left visible: true shows the B-side marker and false shows the
	/// A-side one.
	/// </summary>
	public void SetPlayerIcon(bool isHomeTeam)
	{
        if (isHomeTeam == true)
        {
            m_ATeamPlayer.SetActive(false);
            m_BTeamPlayer.SetActive(true);
        }
        else
		{
			m_ATeamPlayer.SetActive(true);
			m_BTeamPlayer.SetActive(false);
		}
	}
	
    public void ShowMainGroup(bool bShow)
    {
        m_MainGroup.SetActive(bShow);
    }


    /// <summary>
    /// Lights the first Count strike lamps. Counts outside 0 to 2 fall to the default branch and
    /// clear both lamps, so SetStrikeCount(3) turns both lamps off.
    /// </summary>
    public void SetStrikeCount(int Count)
    {
        switch (Count)
        {
            case 0:
                m_StrikeCount[0].SetActive(false);
                m_StrikeCount[1].SetActive(false);
                break;
            case 1:
                m_StrikeCount[0].SetActive(true);
                m_StrikeCount[1].SetActive(false);
                break;
            case 2:
                m_StrikeCount[0].SetActive(true);
                m_StrikeCount[1].SetActive(true);
                break;
            default:
                m_StrikeCount[0].SetActive(false);
                m_StrikeCount[1].SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Uses the same lamp scheme as SetStrikeCount for outs: 0 to 2 light that many lamps, and
    /// anything else, such as 3 or -1, clears both.
    /// </summary>
    public void SetOutCount(int Count)
    {
        switch (Count)
        {
            case 0:
                m_OutCount[0].SetActive(false);
                m_OutCount[1].SetActive(false);
                break;
            case 1:
                m_OutCount[0].SetActive(true);
                m_OutCount[1].SetActive(false);
                break;
            case 2:
                m_OutCount[0].SetActive(true);
                m_OutCount[1].SetActive(true);
                break;
            default:
                m_OutCount[0].SetActive(false);
                m_OutCount[1].SetActive(false);
                break;
        }
    }
	
	/// <summary>
	/// Three lamps for balls: SetBallCount(2) lights lamps 0 and 1 and leaves lamp 2 off, while 4
	/// or any other value outside 0 to 3 clears all three.
	/// </summary>
	public void SetBallCount(int Count)
	{
		switch(Count)
		{
		case 0:
			m_BallCount[0].SetActive(false);
			m_BallCount[1].SetActive(false);
			m_BallCount[2].SetActive(false);
			break;
		case 1:
			m_BallCount[0].SetActive(true);
			m_BallCount[1].SetActive(false);
			m_BallCount[2].SetActive(false);
			break;
		case 2:
			m_BallCount[0].SetActive(true);
			m_BallCount[1].SetActive(true);
			m_BallCount[2].SetActive(false);
			break;
		case 3:
			m_BallCount[0].SetActive(true);
			m_BallCount[1].SetActive(true);
			m_BallCount[2].SetActive(true);
			break;
		default:
			m_BallCount[0].SetActive(false);
			m_BallCount[1].SetActive(false);
			m_BallCount[2].SetActive(false);
			break;
		}
	}
	
	/// <summary>
	/// Builds the label by appending a common-string-table entry to the inning number. start 0
	/// picks entry 220236 and any other value picks 220237, so SetInningText(3, 0) shows "3"
	/// followed by that entry's text. The table is fetched from the level manager on every call.
	/// </summary>
	public void SetInningText(int nInning, int start)
	{		
		string Inning = null;
		BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		if(start == 0)
			Inning = nInning + stringTBL.GetString(220236);
		else
			Inning = nInning + stringTBL.GetString(220237);
		
		m_InningText.GetComponent<SpriteText>().Text = Inning.ToString();
	}
	
	/// <summary>
	/// Team 0 addresses the A slot, and every other value, not just 1, goes to the B slot.
	/// </summary>
	public void SetTeamText(int Team, string TeamName)
	{
        GameObject go = null;
        if (Team == 0)
            go = m_ATeamText;
        else
            go = m_BTeamText;
        go.GetComponent<SpriteText>().Text = TeamName;
	}
	
	/// <summary>
	/// Writes the score as decimal text, using the same 0-is-A, otherwise-B slot rule as
	/// SetTeamText.
	/// </summary>
	public void SetTeamPoint(int Team, int point)
	{	
        GameObject go = null;
        if (Team == 0)
            go = m_ATeamPoint;
        else
			go = m_BTeamPoint;

        go.GetComponent<SpriteText>().Text = point.ToString();
	}
		
	/// <summary>
	/// Marks the side given by Team as active and clears the other, so exactly one active marker
	/// shows.
	/// </summary>
	public void SetTeamActive(int Team)
	{
        if (Team == 0)
        {
            m_ATeamActive.SetActive(true);
            m_BTeamActive.SetActive(false);
        }
        else
		{
			m_ATeamActive.SetActive(false);
			m_BTeamActive.SetActive(true);
		}
	}
	
	/// <summary>
	/// Loads the asset at path from a Resources folder. If it is missing or is not a Material, the
	/// as cast yields null, and null is what reaches SetMaterial.
	/// </summary>
	public void SetATeamIcon(string path)
	{
        Material material = Resources.Load(path) as Material;
        m_ATeamIcon.GetComponent<UIButton>().SetMaterial(material);
	}
	
	public void SetBTeamIcon(string path)
	{
        Material material = Resources.Load(path) as Material;
        m_BTeamIcon.GetComponent<UIButton>().SetMaterial(material);
	}

	/// <summary>
	/// Layouts of SetUIType beyond the full (0) and folded (1) ones.
	/// </summary>
	public enum eMainUIType
	{
		/// <summary>
		/// Value 2 selects the third layout in SetUIType, which hides the ball count and team names
		/// and shows only the fold broadcast backing.
		/// </summary>
		eMUIT_BROADCAST = 2,
	}

	/// <summary>
	/// Each layout sets the visibility of all five backgrounds and buttons, so switching between
	/// any two layouts leaves no stale backing. The score group is never hidden, only moved between
	/// its full and fold markers. Values other than 0, 1 and 2 change nothing.
	/// </summary>
	public void SetUIType(int type)
	{
        switch (type)
        {
            case 0:
                m_BallCountGroup.SetActive(true);
                m_BallCountGroup.transform.position = m_FullBallCountPos.transform.position;

                m_TeamNameGroup.SetActive(true);
                m_TeamScoreGroup.transform.position = m_FullScorePos.transform.position;

                m_UIMainFullButton.SetActive(true);
                m_UIMainFullBack.SetActive(true);
                m_UIMainFoldButton.SetActive(false);
                m_UIMainFoldBack.SetActive(false);
                m_UIMainFoldBCBack.SetActive(false);
                break;

            case 1:
                m_BallCountGroup.SetActive(true);
                m_BallCountGroup.transform.position = m_FoldBallCountPos.transform.position;

                m_TeamNameGroup.SetActive(false);
                m_TeamScoreGroup.transform.position = m_FoldScorePos.transform.position;

                m_UIMainFullButton.SetActive(false);
                m_UIMainFullBack.SetActive(false);
                m_UIMainFoldButton.SetActive(true);
                m_UIMainFoldBack.SetActive(true);
                m_UIMainFoldBCBack.SetActive(false);
                break;

            case 2:
                // The ball-count group is hidden here without being repositioned, so it keeps
                // whatever position the last layout gave it.
                m_BallCountGroup.SetActive(false);

                m_TeamNameGroup.SetActive(false);
                m_TeamScoreGroup.transform.position = m_FoldScorePos.transform.position;

                m_UIMainFullButton.SetActive(false);
                m_UIMainFullBack.SetActive(false);
                m_UIMainFoldButton.SetActive(false);
                m_UIMainFoldBack.SetActive(false);
                m_UIMainFoldBCBack.SetActive(true);
                break;

        }
    }

    public void ShowUIMenuButtonGroup(bool show)
    {
        m_UIMenuButtonGroup.SetActive(show);
    }
}
