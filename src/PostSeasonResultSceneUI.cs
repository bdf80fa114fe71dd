/*
 * Builds a post-season result screen. Initialize loads UI adjustment info, then binds the title
 * and rank texts, writes fixed captions from the common string table, and creates a
 * PostSeasonMatchListUI that binds its own objects. Each remaining public method either writes one
 * of the two bound texts or forwards its arguments unchanged to the match list. Because of this,
 * Initialize must run before any of them.
 */
using System.Text;
using UnityEngine;

public class PostSeasonResultSceneUI
{
	private GameObject m_TitleText;
    private GameObject m_EndPostSeasonRank;
    private PostSeasonMatchListUI m_MatchListUI;

    public PostSeasonResultSceneUI()
    {

    }

    void Start()
    {
    }

    public void Initialize()
    {
        // A new UIAdjustTool is created for this one load and is not kept afterwards.
        UIAdjustTool uiAdjust = new UIAdjustTool();
        uiAdjust.LoadUIInfo();
        AttachUI();
    }

    void AttachUI()
    {
        m_TitleText = GameObject.Find("TitleText");
        m_EndPostSeasonRank = GameObject.Find("EndPostSeasonRank");
        var commonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        // These captions are found and written once and not stored, since nothing changes them
        // later.
        GameObject.Find("KSText").GetComponent<SpriteText>().Text = commonTBL.GetString(220724u);
        GameObject.Find("POText").GetComponent<SpriteText>().Text = commonTBL.GetString(220725u);
        GameObject.Find("SPOText").GetComponent<SpriteText>().Text = commonTBL.GetString(220726u);

        // These object names match the title fields in LeaguePlayerPopupUI. Only MonthPlayerTitle
        // uses the same string ID there; the other three captions use different IDs here.
        GameObject.Find("MonthPlayerGPTitle").GetComponent<SpriteText>().Text = commonTBL.GetString(220041u);
        GameObject.Find("MonthPlayerTitle").GetComponent<SpriteText>().Text = commonTBL.GetString(220109u);
        GameObject.Find("MonthPlayerPositionTitle").GetComponent<SpriteText>().Text = commonTBL.GetString(220700u);
        GameObject.Find("MonthPlayerTeamTitle").GetComponent<SpriteText>().Text = commonTBL.GetString(220699u);

        m_MatchListUI = new PostSeasonMatchListUI();
        // The match list binds its own scene objects here. The logo and state setters below only
        // work after this call.
        m_MatchListUI.AttachUI();
    }

	public void SetTitleText(string text)
	{
		m_TitleText.GetComponent<SpriteText>().Text = text;
	}

    public void SetEndPostSeasonRank(string text)
    {
        m_EndPostSeasonRank.GetComponent<SpriteText>().Text = text;
    }

    public void Set1stTeamLogo(string path)
    {
        m_MatchListUI.Set1stTeamLogo(path);
    }

    public void Set2ndTeamLogo(string path)
    {
        m_MatchListUI.Set2ndTeamLogo(path);
    }

    public void Set3ndTeamLogo(string path)
    {
        m_MatchListUI.Set3ndTeamLogo(path);
    }

    public void Set4ndTeamLogo(string path)
    {
        m_MatchListUI.Set4ndTeamLogo(path);
    }

    /// <summary>
    /// Semi-playoff state takes no lowTeamRank, unlike the playoff and series setters.
    /// </summary>
    public void SetOnSemiPlayOffState(uint highTeam, uint lowTeam, int highTeamWin, int highTeamLose, int highTeamDraw)
    {
        m_MatchListUI.SetOnSemiPlayOffState(highTeam, lowTeam, highTeamWin, highTeamLose, highTeamDraw);
    }

    public void SetOnPlayOffState(uint highTeam, uint lowTeam, int lowTeamRank, int highTeamWin, int highTeamLose, int highTeamDraw)
    {
        m_MatchListUI.SetOnPlayOffState(highTeam, lowTeam, lowTeamRank, highTeamWin, highTeamLose, highTeamDraw);
    }

    public void SetOnKoreanSeriesState(uint highTeam, uint lowTeam, int lowTeamRank, int highTeamWin, int highTeamLose, int highTeamDraw)
    {
        m_MatchListUI.SetOnKoreanSeriesState(highTeam, lowTeam, lowTeamRank, highTeamWin, highTeamLose, highTeamDraw);
    }

    /// <summary>
    /// End-state setters take only ranks, with no team IDs or win, loss and draw counts.
    /// </summary>
    public void SetEndSemiPlayOffState(int winTeamRank, int loseTeamRank)
    {
        m_MatchListUI.SetEndSemiPlayOffState(winTeamRank, loseTeamRank);
    }

    public void SetEndPlayOffState(int myTeamRank)
    {
        m_MatchListUI.SetEndPlayOffState(myTeamRank);
    }

    public void SetEndKoreanSeriesState(int myTeamRank)
    {
        m_MatchListUI.SetEndKoreanSeriesState(myTeamRank);
    }

    public void SetEndPostSeason(int champTeamRank)
    {
        m_MatchListUI.SetEndPostSeason(champTeamRank);
    }
}
